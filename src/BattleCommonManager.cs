/*
 * Holds static references to the battle's UI root, map roots, current map and time controller,
 * filled in by Setup for other battle code to read.
 */
using UnityEngine;

public class BattleCommonManager
{
    static Transform _uiRoot;
    static Transform _mapRoot;
    static Transform _mapBottomUIRoot;
    private static BattleTimeController _timeCon;
    private static BattleMap _map;

    /// <summary>
    /// Each path must exist in the loaded scene, or Find returns null and .transform throws. Setup
    /// also hands the UI root to StageManager, which is where PopManager parents its pop-ups.
    /// </summary>
    public static void Setup(BattleTimeController timeCon)
    {
        _timeCon = timeCon;
        _uiRoot = GameObject.Find("UI_ROOT/UI").transform;
        _mapRoot = GameObject.Find("MAP_ROOT/Map").transform;
        _mapBottomUIRoot = GameObject.Find("MAP_ROOT/Map/BgTex/BottomUI").transform;
        StageManager.UIRoot = _uiRoot;
    }

    public static BattleMap currentMap { set { _map = value; } get { return _map; } }
    public static BattleTimeController TimeCon { get { return _timeCon; } }
    public static Transform UIRoot { get { return _uiRoot; } }
    public static Transform MapRoot { get { return _mapRoot; } }
    public static Transform MapBottomUIRoot { get { return _mapBottomUIRoot; } }
}
