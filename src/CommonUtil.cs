using UnityEngine;

public static class CommonUtil
{
    /// <summary>
    /// The T on the child at path ("A/B") under parent.
    /// </summary>
    public static T GetComponent<T>(Transform parent, string path) where T : Component
    {
        return parent.Find(path).GetComponent<T>();
    }
}
