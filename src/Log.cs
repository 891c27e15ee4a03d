/*
 * Writes to the Unity console only while Global.IsDebug is true.
 */
using UnityEngine;

public class Log
{
    public static void P(object str)
    {
        if (Global.IsDebug)
        {
            Debug.Log(str);
        }
    }
}
