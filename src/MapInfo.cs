using System.Collections.Generic;

/// <summary>
/// 地图信息: the map element's attributes and its cells keyed "col,row".
/// </summary>
public class MapInfo
{
    public int miMapID;//地图ID
    public string mStrMapName;//地图名
    public string mStrMapBackImgName;//背景图名, loaded from Resources/MapTex
    public string mStrVersionNums;//版本号
    public Dictionary<string, GridNode> mDicGridNodeInfo;//格子信息
}
