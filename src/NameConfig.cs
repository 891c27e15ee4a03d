/*
 * Parses the name table from the Config XML node into a static dictionary keyed by the Type
 * attribute, where each entry holds two name keys. Entries are added without a check, so a
 * repeated Type throws ArgumentException. Parsing then stops and keeps only the entries read
 * before the duplicate. Get(id) returns null for an unknown type or before Parse, and Get()
 * returns the whole dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
public class NameConfig{
    public static readonly string urlKey = "NameConfig";

    /// <summary>
    /// 类型
    /// </summary>
    public string Type;
    /// <summary>
    /// 名字key
    /// </summary>
    public string NameKey1;
    public string NameKey2;
    private static Dictionary<string, NameConfig> Dictionary;

    public static void Parse(XmlNode node)
    {
        Dictionary = new Dictionary<string, NameConfig>();
        if (node != null)
        {
            XmlNodeList list = node.ChildNodes;
            if (list != null && list.Count > 0)
            {
                // Each child must be an element; any other node type under Config fails the cast
                // and throws.
                foreach (XmlElement element in list)
                {
                    NameConfig config = new NameConfig();
                    config.Type = element.GetAttribute("Type");
                    config.NameKey1 = element.GetAttribute("NameKey1");
                    config.NameKey2 = element.GetAttribute("NameKey2");
                    Dictionary.Add(config.Type, config);
                }
            }
        }
    }
    /// <summary>
    /// 获取
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static NameConfig Get(string id)
    {
        if (Dictionary != null && Dictionary.ContainsKey(id))
        {
            return Dictionary[id];
        }
        return null;
    }
    public static Dictionary<string, NameConfig> Get()
    {
        return Dictionary;
    }
}
