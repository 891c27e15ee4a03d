/*
 * Loads every game table at startup and exposes the results statically. Setup creates the NPC,
 * ability and card-show configs and requests each binary file. Each file is parsed later, in a
 * coroutine on MainEntry, after its load callback fires. The properties are therefore set right
 * after Setup, but their dictionaries stay null until parsing has run. The language and name
 * tables are read synchronously from Resources XML and parsed at once.
 */
using System.Xml;
using UnityEngine;

/// <summary>
/// Config管理器
/// </summary>
public class ConfigManager
{
    private static NPCConfig _npcConfig;

    public static NPCConfig NpcConfig
    {
        get { return _npcConfig; }
    }

    private static AbilityConfig _abilityConfig;

    public static AbilityConfig AbilityConfig
    {
        get { return _abilityConfig; }
    }

    private static CardShowConfig _cardShowConfig;

    public static CardShowConfig CardShowConfig
    {
        get { return _cardShowConfig; }
    }
    /// <summary>
    /// 初始化所有配置
    /// </summary>
    public static void Setup()
    {
        _npcConfig = new NPCConfig();
        LoadConfig("NPC", _npcConfig);

        _abilityConfig = new AbilityConfig();
        LoadConfig("AbilityTable", _abilityConfig);

        _cardShowConfig = new CardShowConfig();
        LoadConfig("CardShow", _cardShowConfig);

        LanguageConfig.Parse(LoadXML("LanguageConfig"));
        NameConfig.Parse(LoadXML("NameConfig"));
    }
    private static void LoadConfig(string name, IConfig config)
    {
        LoaderManager.Load(AssetPathUtil.GetConfigPath(name), EnumResouceType.BINARY, (data) =>
        {
            // Parsing runs as a coroutine, so the table only fills after the parser's first yield
            // has passed.
            MainEntry.Instance.StartCoroutine(config.Parse((byte[])data));
        });
    }
    private static XmlNode LoadXML(string name)
    {
        // If the asset is missing, textAsset is null and reading textAsset.text throws.
        var textAsset = Resources.Load<TextAsset>(AssetPathUtil.GetXML(name));
        var xml = new XmlDocument();
        // With no resolver, external DTDs and entities referenced by the XML are not fetched.
        xml.XmlResolver = null;
        xml.LoadXml(textAsset.text);
        // Returns the root Config element, or null when it is absent; both Parse methods then
        // leave an empty dictionary.
        return xml.SelectSingleNode("Config");
    }

}
