/*
 * Game-wide switches and shared objects. The flags come from Main.xml (MainEntry) or are set by
 * the stage being entered; IsShowMicphone has no writer and starts true so the voice UI is on.
 */
using UnityEngine;

public static class Global
{
    public static bool IsDebug;
    public static bool IsOffLine;
    public static bool IsAI;
    public static bool IsSingleMode;
    public static bool IsShowMicphone = true;
    public static BattlePlayerModel ActorModel;
    public static GameObject UIContainerPrefab;
}
