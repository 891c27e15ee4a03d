/*
 * Passes messages to Unity's log only while the startup config's debug flag is on.
 */
using UnityEngine;
public class Debuger
{
    public Debuger()
    {
    }

    public static void LogError( string str ){ if( Global.IsDebug ) UnityEngine.Debug.LogError(str); }
    public static void Log( string str ){ if( Global.IsDebug ) UnityEngine.Debug.Log(str); }
}
