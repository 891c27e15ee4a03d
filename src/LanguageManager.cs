/*
 * Turns a text key into the string for the current language. The key finds a LanguageConfig, and
 * reflection reads the property named after currLanguage, falling back to English. Any arguments
 * are then formatted in, and backslash-n pairs become real newlines. FilterUILable applies this to
 * every Text under a transform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Reflection;
using System.Text;

public class LanguageManager
{
    public LanguageManager()
    {
    }

    // 默认为中文
    public static SystemLanguage currLanguage = SystemLanguage.Chinese;

    /// <summary>
    /// Same steps as the string overload, using key.ToString() for the lookup; a null key throws.
    /// </summary>
    public static string GetLanguage(object key, params object[] args)
    {
        LanguageConfig config = LanguageConfig.Get(key.ToString());

        if (config != null)
        {
            Type languageType = config.GetType();

            // The property name is the enum name; for example, SystemLanguage.Chinese looks for a
            // property named Chinese. ChineseTraditional reads the TChinese column.
            PropertyInfo property = languageType.GetProperty(currLanguage == SystemLanguage.ChineseTraditional ? "TChinese" : currLanguage.ToString());

            if (property == null)
            {
                property = languageType.GetProperty(SystemLanguage.English.ToString());
            }

            if (property != null)
            {
                key = (string)property.GetValue(config, null);
            }
        }

        // With no matching config, or no matching language property, the key itself becomes the
        // text and is still formatted and newline-processed.
        if (args != null && args.Length > 0)
        {
            key = string.Format(key.ToString(), args);
        }

        return ProgressNewLine(key.ToString());
    }

    public static string GetLanguage(string key, params object[] args)
    {
        LanguageConfig config = LanguageConfig.Get(key);

        if (config != null)
        {
            Type languageType = config.GetType();

            PropertyInfo property = languageType.GetProperty(currLanguage == SystemLanguage.ChineseTraditional ? "TChinese" : currLanguage.ToString());

            if (property == null)
            {
                property = languageType.GetProperty(SystemLanguage.English.ToString());
            }

            if (property != null)
            {
                key = (string)property.GetValue(config, null);
            }
        }

        if (args != null && args.Length > 0)
        {
            key = string.Format(key, args);
        }

        return ProgressNewLine(key);
    }

    /// <summary>
    /// Replaces each two-character backslash-n pair with a newline, so text typed that way in a
    /// config shows as two lines; a lone trailing backslash is kept.
    /// </summary>
    public static string ProgressNewLine(string text)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0, max = text.Length; i < max; i++)
        {
            char currentChar = text[i];

            if (text[i] == '\\' && i < max - 1 && text[i + 1] == 'n')
            {
                currentChar = '\n';
                i++;
            }

            sb.Append(currentChar);
        }

        return sb.ToString();
    }

    /// <summary>
    /// 筛选传入Transform的Lable
    /// </summary>
    /// <param name="parent"></param>
    public static void FilterUILable(Transform parent)
    {
        // true includes inactive children. Each label's current text is used as the key, so labels
        // with no config entry keep their text.
        Text[] txtList = parent.GetComponentsInChildren<Text>(true);

        foreach (Text item in txtList)
        {
            if (item != null)
            {
                item.text = GetLanguage(item.text);
            }
        }
    }
}
