/*
 * Hooks for battle debug overlays and logs. The log switches stay off and the overlay calls draw
 * nothing; GetDebugGrid makes one grid cell for BattleMap's debug grid.
 */
using UnityEngine;
using UnityEngine.UI;

public static class DebugManager
{
    public static bool isBattleNetLog;
    public static bool isBattleWaterLog;

    public static void Setup(Transform mapObjects)
    {
    }

    public static void ShowTeam()
    {
    }

    public static void SetTeam(int myTeamID)
    {
    }

    public static void AddNpc(usercmd.MsgSceneObj obj)
    {
    }

    public static void NpcMove(usercmd.MsgSceneObj obj)
    {
    }

    /// <summary>
    /// A cell with an Image to tint and a child "Text" for its label.
    /// </summary>
    public static DebugGrid GetDebugGrid()
    {
        GameObject go = new GameObject("DebugGrid");
        go.AddComponent<Image>();
        GameObject label = new GameObject("Text");
        label.AddComponent<Text>();
        label.transform.SetParent(go.transform, false);
        return go.AddComponent<DebugGrid>();
    }
}
