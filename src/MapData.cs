/*
 * Lazily created singleton holding the current map's grid table and A* engine. LoadMapXmlData must
 * run before anything else. It rebuilds the engine, parses the Resources asset "Xml/<id>" into
 * GridNode entries keyed by "col,row", then seeds each A* node's passability from those entries.
 * ChangeGridState and ChangeGridsState update both the table and the engine. FindPath turns engine
 * nodes into (col,row) vectors.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class MapData
{
    //单例
    private static MapData _instance;

    /// <summary>
    /// Private constructor, so the only instance comes from Instance.
    /// </summary>
    private MapData()
    {
    }

    public static MapData Instance
    {
        get
        {
            if (_instance == null)
                _instance = new MapData();
            return _instance;
        }
    }

    MapInfo m_CurMapIDInfo;
    public MapInfo mCurMapIDInfo
    {
        get { return m_CurMapIDInfo; }
    }
    public AStarUtils GetAstarEngine()
    {
        return m_AStarEngineObj;
    }

    /// <summary>
    /// 重置static变量
    /// </summary>
    public static void Reset()
    {
        // Only the static reference is cleared. The next Instance access builds a fresh MapData,
        // which needs LoadMapXmlData again.
        _instance = null;
    }

    AStarUtils m_AStarEngineObj;
    XmlDocument m_XmlDoc;

    Dictionary<int, GameObject> m_DicGridInfo;
    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        m_XmlDoc = new XmlDocument();
        m_DicGridInfo = new Dictionary<int, GameObject>();

        // The engine is sized COL_GRID_TOTAL columns by ROW_GRID rows, the same ranges
        // LoadAStarEngineData walks.
        m_AStarEngineObj = new AStarUtils(MapUtil.COL_GRID_TOTAL, MapUtil.ROW_GRID, false);
    }

    /// <summary>
    /// 设置格子状态
    /// </summary>
    /// <param name="iCol">格子列</param>
    /// <param name="iRow">格子行</param>
    /// <param name="emGridType">格子类型</param>
    public void ChangeGridState(int iCol, int iRow, GridNode.emGridType emGridType, int iBuildID = -1)
    {
        // Keys use the "col,row" format built in LoadMapXmlData, e.g. col 3, row 7 gives "3,7". A
        // cell missing from the table throws KeyNotFoundException.
        m_CurMapIDInfo.mDicGridNodeInfo[iCol + "," + iRow].mEmGridType = emGridType;
        // iBuildID defaults to -1, so a call without it overwrites any stored building id.
        m_CurMapIDInfo.mDicGridNodeInfo[iCol + "," + iRow].miBuildingID = iBuildID;

        // Can_Place maps to passable and Cant_Place to blocked. The flag starts false, so any
        // other enum value also counts as blocked.
        bool bCanPassable = false;
        switch (emGridType)
        {
            case GridNode.emGridType.Can_Place:
                {
                    bCanPassable = true;
                }
                break;
            case GridNode.emGridType.Cant_Place:
                {
                    bCanPassable = false;
                }
                break;
        }
        m_AStarEngineObj.ChangeSpecNodeState(iCol, iRow, bCanPassable);
    }

    /// <summary>
    /// 批量改变格子
    /// </summary>
    /// <param name="gridList"></param>
    /// <param name="emGridType"></param>
    public void ChangeGridsState(List<Vector2> gridList, GridNode.emGridType emGridType)
    {
        foreach (Vector2 point in gridList)
        {
            // Unlike ChangeGridState, the batch leaves miBuildingID untouched. Coordinates are
            // truncated toward zero, e.g. (2.9, 4) gives key "2,4".
            m_CurMapIDInfo.mDicGridNodeInfo[(int)point.x + "," + (int)point.y].mEmGridType = emGridType;

            bool bCanPassable = false;
            switch (emGridType)
            {
                case GridNode.emGridType.Can_Place:
                    {
                        bCanPassable = true;
                    }
                    break;
                case GridNode.emGridType.Cant_Place:
                    {
                        bCanPassable = false;
                    }
                    break;
            }
            m_AStarEngineObj.ChangeSpecNodeStatePre((int)point.x,(int)point.y, bCanPassable);
        }
        // Each cell goes through ChangeSpecNodeStatePre inside the loop, and
        // RefreshLinksOfAllNodes runs once after all cells are set.
        m_AStarEngineObj.RefreshLinksOfAllNodes();
    }


    /// <summary>
    /// 获取
    /// </summary>
    /// <param name="iGridID"></param>
    /// <returns></returns>
    public bool GetTheSpecialGridCanWalk(int iGridID)
    {
        Vector2 vecColRow = MapUtil.GetGridIDToColRow(iGridID);
        // The key is built from float components. Whole floats print without decimals, e.g. 3f
        // becomes "3", so "3,7" matches the integer-built keys.
        if (m_CurMapIDInfo.mDicGridNodeInfo.ContainsKey(vecColRow.x + "," + vecColRow.y))
        {
            return m_CurMapIDInfo.mDicGridNodeInfo[vecColRow.x + "," + vecColRow.y].mEmGridType == GridNode.emGridType.Can_Place;
        }
        // Cells absent from the table count as not walkable.
        return false;
    }

    /// <summary>
    /// 获取格子是否可行走
    /// </summary>
    /// <param name="iCol"></param>
    /// <param name="iRow"></param>
    /// <returns></returns>
    public bool GetTheSpecialGridCanWalk(int iCol, int iRow)
    {
        if (m_CurMapIDInfo.mDicGridNodeInfo.ContainsKey(iCol + "," + iRow))
        {
            return m_CurMapIDInfo.mDicGridNodeInfo[iCol + "," + iRow].mEmGridType == GridNode.emGridType.Can_Place;
        }
        return false;
    }

    /// <summary>
    /// 网格寻路
    /// </summary>
    /// <param name="iColStartGrid"></param>
    /// <param name="iRowStartGrid"></param>
    /// <param name="iColEndGrid"></param>
    /// <param name="iRowEndGrid"></param>
    /// <returns></returns>
    public List<Vector2> FindPath(int iColStartGrid, int iRowStartGrid, int iColEndGrid, int iRowEndGrid)
    {
        AStarNode startNode = m_AStarEngineObj.GetNode(iColStartGrid, iRowStartGrid);
        AStarNode endNode = m_AStarEngineObj.GetNode(iColEndGrid, iRowEndGrid);
        List<AStarNode> path = m_AStarEngineObj.FindPath(startNode, endNode);
        List<Vector2> gridPath =new List<Vector2>();
        //转化路径
        if (path == null)
        {
            return gridPath;
        }

        for (int i = 0; i < path.Count; i++)
        {
            // Column goes to x and row to y, matching the (col,row) order passed to GetNode.
            gridPath.Add(new Vector2(path[i].nodeX,path[i].nodeY));
        }
        return gridPath;
    }

    /// <summary>
    /// 网格寻路
    /// </summary>
    /// <param name="startGrid"></param>
    /// <param name="endGrid"></param>
    /// <returns></returns>
    public List<Vector2> FindPath(Vector2 startGrid,Vector2 endGrid)
    {
        // Components are truncated to int before lookup, as in the integer overload.
        AStarNode startNode = m_AStarEngineObj.GetNode((int)startGrid.x, (int)startGrid.y);
        AStarNode endNode = m_AStarEngineObj.GetNode((int)endGrid.x, (int)endGrid.y);
        
        List<AStarNode> path = m_AStarEngineObj.FindPath(startNode, endNode);
        List<Vector2> gridPath = new List<Vector2>();
        //转化路径
        if (path == null)
        {
            return gridPath;
        }

        for (int i = 0; i < path.Count; i++)
        {
            gridPath.Add(new Vector2(path[i].nodeX, path[i].nodeY));
        }
        return gridPath;
    }

    /// <summary>
    /// 加载地图信息
    /// </summary>
    /// <param name="iMapID"></param>
    public void LoadMapXmlData(int iMapID)
    {
        // InitData replaces the engine and the XmlDocument on every load, so passability from a
        // previous map is discarded.
        InitData();
        m_CurMapIDInfo = new MapInfo();
        m_CurMapIDInfo.mDicGridNodeInfo = new Dictionary<string, GridNode>();

        //加载XML
        TextAsset mapXml = Resources.Load("Xml/" + iMapID) as TextAsset;
        // A missing resource makes the as-cast yield null, and reading text then throws.
        m_XmlDoc.LoadXml(mapXml.text);
        XmlNodeList nodeList = m_XmlDoc.ChildNodes;
        // The document's first child node is taken as the map element, so the XML must start
        // directly with it.
        XmlElement mapElement = nodeList[0] as XmlElement;//map层
        m_CurMapIDInfo.miMapID = int.Parse(mapElement.GetAttribute("MapID"));
        m_CurMapIDInfo.mStrMapName = mapElement.GetAttribute("MapName");
        m_CurMapIDInfo.mStrMapBackImgName = mapElement.GetAttribute("MapBgImgName");
        m_CurMapIDInfo.mStrVersionNums = mapElement.GetAttribute("Version");

        nodeList = mapElement.ChildNodes;
        // The map element's first child holds the grid entries.
        XmlNode gridNodeAll = nodeList[0];
        nodeList = gridNodeAll.ChildNodes;
        // Each grid child is cast to XmlElement, so only element children may appear in that list.
        foreach (XmlElement gridTempNode in nodeList)
        {
            GridNode node = new GridNode();
            XmlAttributeCollection gridAttrCol = gridTempNode.Attributes;
            foreach (XmlAttribute gridAttr in gridAttrCol)
            {
                // Attributes are matched by name, and unknown ones are skipped. A missing
                // attribute leaves the field at 0, which for GridType means Can_Place.
                if (gridAttr.Name.Equals("Col"))
                {
                    node.miCol = int.Parse(gridAttr.Value);
                    continue;
                }
                if (gridAttr.Name.Equals("Row"))
                {
                    node.miRow = int.Parse(gridAttr.Value);
                    continue;
                }
                if (gridAttr.Name.Equals("GridType"))
                {
                    // The integer is cast straight to the enum: 0 is Can_Place and 1 is
                    // Cant_Place.
                    node.mEmGridType = (GridNode.emGridType)int.Parse(gridAttr.Value);
                    continue;
                }
                if (gridAttr.Name.Equals("GridBuildID"))
                {
                    node.miBuildingID = int.Parse(gridAttr.Value);
                    continue;
                }
            }
            // Dictionary.Add throws ArgumentException if two grid entries share the same col and
            // row.
            m_CurMapIDInfo.mDicGridNodeInfo.Add(node.miCol + "," + node.miRow, node);
        }

        LoadAStarEngineData();
    }

    /// <summary>
    ///加载A*引擎数据
    /// </summary>
    void LoadAStarEngineData()
    {
        // Every cell in the engine's range gets a unit. A cell missing from the XML becomes
        // impassable, because GetTheSpecialGridCanWalk returns false for it.
        for (int iGridStartx = 0; iGridStartx < MapUtil.COL_GRID_TOTAL; iGridStartx++)
        {
            for (int iGridStartY = 0; iGridStartY < MapUtil.ROW_GRID; iGridStartY++)
            {
                AStarUnit unit = new AStarUnit();
                unit.isPassable = GetTheSpecialGridCanWalk(iGridStartx, iGridStartY);
                m_AStarEngineObj.GetNode(iGridStartx, iGridStartY).AddUnit(unit);
            }
        }
    }
}
