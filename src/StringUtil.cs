using System.Collections.Generic;

public static class StringUtil
{
    /// <summary>
    /// A random player name: the first half from one NameConfig row and the second half from another,
    /// each key turned into text by the language table.
    /// </summary>
    public static string GetName()
    {
        List<NameConfig> rows = new List<NameConfig>(NameConfig.Get().Values);
        NameConfig first = rows[UnityEngine.Random.Range(0, rows.Count)];
        NameConfig second = rows[UnityEngine.Random.Range(0, rows.Count)];
        return LanguageManager.GetLanguage(first.NameKey1) + LanguageManager.GetLanguage(second.NameKey2);
    }

    /// <summary>
    /// Seconds as "mm:ss", e.g. 180 gives "03:00".
    /// </summary>
    public static string WatchFormat(uint seconds)
    {
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }
}
