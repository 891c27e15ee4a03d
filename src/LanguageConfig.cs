/*
 * Holds the localized text table. Parse fills a static dictionary from the child elements of the
 * Config node, with one entry per element keyed by its Key attribute and one string property per
 * language. Get(id) returns the entry, or null when the key is absent or Parse has not run. Get()
 * returns the whole dictionary, which is null before Parse. Each Parse call replaces the table, so
 * entries from an earlier call are dropped.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 语言表
/// </summary>
public class LanguageConfig
{
    private static Dictionary<string, LanguageConfig> Dictionary;
    public static readonly string urlKey = "LanguageConfig";

    public string Key { get; set; }
    public string Chinese { get; set; }
    public string TChinese { get; set; }
    public string English { get; set; }
    public string French { get; set; }
    public string German { get; set; }
    public string Japanese { get; set; }
    public string Korean { get; set; }
    public string Italian { get; set; }
    public string Russian { get; set; }
    public string Arabic { get; set; }
    public string Portuguese { get; set; }
    public string Thai { get; set; }
    public string Turkish { get; set; }
    public string Spanish { get; set; }
    public string Indonesian { get; set; }
    public string Vietnamese { get; set; }
    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="node"></param>
    public static void Parse(XmlNode node)
    {
        Dictionary = new Dictionary<string, LanguageConfig>();
        if (node != null)
        {
            XmlNodeList list = node.ChildNodes;
            if (list != null && list.Count > 0)
            {
                // Each child node is cast to XmlElement, so a comment or text node under Config
                // throws InvalidCastException.
                foreach (XmlElement element in list)
                {
                    LanguageConfig t = new LanguageConfig();
                    // GetAttribute returns an empty string for a missing attribute, so a language
                    // absent from the XML reads as "" rather than null.
                    t.Key = element.GetAttribute("Key");
                    t.Chinese = element.GetAttribute("Chinese");
                    t.TChinese = element.GetAttribute("TChinese");
                    t.English = element.GetAttribute("English");
                    t.French = element.GetAttribute("French");
                    t.German = element.GetAttribute("German");
                    t.Japanese = element.GetAttribute("Japanese");
                    t.Korean = element.GetAttribute("Korean");
                    t.Italian = element.GetAttribute("Italian");
                    t.Russian = element.GetAttribute("Russian");
                    t.Arabic = element.GetAttribute("Arabic");
                    t.Portuguese = element.GetAttribute("Portuguese");
                    t.Thai = element.GetAttribute("Thai");
                    t.Turkish = element.GetAttribute("Turkish");
                    t.Spanish = element.GetAttribute("Spanish");
                    t.Indonesian = element.GetAttribute("Indonesian");
                    t.Vietnamese = element.GetAttribute("Vietnamese");

                    // When keys repeat, the first element with a given key wins and later ones are
                    // ignored.
                    if (!Dictionary.ContainsKey(t.Key)) { 
                        Dictionary.Add(t.Key, t);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static LanguageConfig Get(string id)
    {
        // A null id makes ContainsKey throw once the table exists.
        if (Dictionary != null && Dictionary.ContainsKey(id))
        {
            return Dictionary[id];
        }
        return null;
    }
    public static Dictionary<string, LanguageConfig> Get()
    {
        return Dictionary;
    }
}
