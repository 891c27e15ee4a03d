using UnityEngine;

/// <summary>
/// 格子节点信息
/// </summary>
public class GridNode
{
    public int miRow;//行
    public int miCol;//列
    public emGridType mEmGridType;//格子类型
    public int miBuildingID;//是否种了其他建筑
    public GridNode()
    {

    }

    /// <summary>
    /// Can_Place doubles as walkable: MapData treats only Can_Place cells as passable.
    /// </summary>
    public enum emGridType
    {
        Can_Place,//可放置
        Cant_Place,//不可放置
    }
}
