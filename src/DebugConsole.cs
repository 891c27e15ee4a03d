using UnityEngine;

/// <summary>
/// Log of network and login progress; always written, whatever Global.IsDebug says.
/// </summary>
public class DebugConsole : SingletonBase<DebugConsole>
{
    public void Log(string msg)
    {
        Debug.Log(msg);
    }
}
