/*
 * Converts between grid cells, pixels and packed grid IDs on a map of three battle areas side by
 * side with gap columns between them. Column ranges decide a cell's battle area and its
 * neighbours, and comparing with the area's mirror column decides its tower side. The mirror
 * functions turn a cell or pixel 180 degrees about the map centre.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapUtil
{
    public const int COL_GRID = 2 * 8 + 1;//一半宽度的格子数
    public const int ROW_GRID = 32;//全部高度的格子数

    /// <summary>
    /// 3 * 17 + 2 * 2 = 55 columns; const fields may use BATTLE_AREA_GAP before its declaration.
    /// </summary>
    public const int COL_GRID_TOTAL = 3 * COL_GRID + 2 * BATTLE_AREA_GAP;//地图格子宽度总数
    public const int BATTLE_AREA_GAP = 2;//战斗地图间隔格子数
    public const int BATTLE_COUNT = 3;//战斗地图个数

    public static int GRID_SIZE = 30;

    //卡牌的初始位置偏移
    public static Vector2 MAP_OFFSET = new Vector2(55, 570);

    //三级战斗地图对应的镜像纵轴列坐标。镜像的意思是演算战斗时使用的参考坐标。
    public static List<int> BATTLE_MIRROR_COL = new List<int>(){ 1 * (COL_GRID - 1) / 2 + 0 * (COL_GRID + BATTLE_AREA_GAP),
                                                                 1 * (COL_GRID - 1) / 2 + 1 * (COL_GRID + BATTLE_AREA_GAP),
                                                                 1 * (COL_GRID - 1) / 2 + 2 * (COL_GRID + BATTLE_AREA_GAP)};

    //三级战斗地图的可放置范围
    public static List<List<int>> BATTLE_COL_RANGE = new List<List<int>>(){ new List<int>(){0, COL_GRID},
                                                                            new List<int>(){18, 36},
                                                                            new List<int>(){37, 54}
    };

	/// <summary>
	/// 由列坐标换算屏幕X轴坐标
	/// </summary>
	/// <param name="col">列坐标</param>
	public static float ColToPos(int col)
	{
		// Cell centre: with GRID_SIZE 30, column 2 gives 2 * 30 + 15 = 75.
		int pos = col * GRID_SIZE + GRID_SIZE / 2;
		return pos;
	}

	/// <summary>
	/// 根据X轴屏幕坐标换算列坐标
	/// </summary>
	/// <param name="xPos">X轴屏幕坐标</param>	
	public static int XPosToCol(float xPos)
	{
		// Floor keeps negative positions in the cell on their left: x = -10 gives column -1 where
		// a plain cast would give 0.
		int col = (int)Mathf.Floor(xPos / GRID_SIZE);
		return col;
	}

	/// <summary>
	/// 根据Y轴屏幕坐标换算行坐标
	/// </summary>
	/// <param name="yPos">Y轴屏幕坐标</param>	
	public static int YPosToRow(float yPos)
	{
		int row = (int)Mathf.Floor(yPos / GRID_SIZE);
		return row;
	}

	/// <summary>
	/// 由行坐标换算屏幕Y轴坐标
	/// </summary>
	/// <param name="row">行坐标</param>
	public static float RowToPos(int row)
	{
		int pos = row * GRID_SIZE + GRID_SIZE / 2;
		return pos;
	}

	/// <summary>
	/// 根据列坐标和行坐标换算屏幕坐标
	/// </summary>
	/// <param name="iCol">列坐标</param>
	/// <param name="iRow">行坐标</param>
	public static Vector2 GetPixcelPos(int iCol,int iRow)
	{
		int nPixcelPosX = iCol * GRID_SIZE + GRID_SIZE/2;
		int nPixcelPosY = iRow * GRID_SIZE + GRID_SIZE/2;
		return new Vector2(nPixcelPosX, nPixcelPosY);
	}

	public Vector2 GetGridIDPassTheMapBgPixcel(Vector2 v2Pixcel)
	{
		Vector2 v2Grid = new Vector2();
		v2Grid.x = XPosToCol(v2Pixcel.x);
		v2Grid.y = YPosToRow(v2Pixcel.y);
		return v2Grid;
	}

    //获取原坐标的镜像坐标
    public static Vector2 GetMirrorGridPos(Vector2 Original)
    {
        Vector2 v2Grid = new Vector2();
        // On the 55 by 32 grid, column 0, row 0 becomes column 54, row 31.
        v2Grid.x = MapUtil.COL_GRID_TOTAL - Original.x - 1;
        v2Grid.y = MapUtil.ROW_GRID - Original.y - 1;
        return v2Grid;
    }

    public static Vector2 GetMirrorPixelPos(Vector2 Original)
    {
        Vector2 v2Pixel = new Vector2();
        // No minus one here, since positions are mirrored rather than cells: the centre pixel 15
        // of column 0 maps to 55 * 30 - 15 = 1635, the centre of column 54.
        v2Pixel.x = MapUtil.COL_GRID_TOTAL * MapUtil.GRID_SIZE - Original.x;
        v2Pixel.y = MapUtil.ROW_GRID * MapUtil.GRID_SIZE - Original.y;
        return v2Pixel;
    }

    /// <summary>
	/// 根据列坐标行坐标换算格子ID
	/// </summary>
	/// <param name="iCol">列坐标</param>
	/// <param name="iRow">行坐标</param>	
	public static int GetColRowToGridID(int iCol, int iRow)
	{
		// Column-major: column 2, row 5 gives 2 * 32 + 5 = 69, which GetGridIDToColRow splits
		// back; rows outside 0 to 31 would land in another column's IDs.
		int nGridID = iCol * ROW_GRID + iRow;
		return nGridID;
	}

    /// <summary>
    /// 根据行走Map格子ID 获取场景内格子的列坐标和行坐标
    /// </summary>
    /// <param name="iGridID">地图格子ID</param>
    public static Vector2 GetGridIDToColRow(int iGridID)
    {
        int col = iGridID / ROW_GRID;
        int row = iGridID % ROW_GRID;
        return new Vector2(col, row);
    }

    /// <summary>
    /// 根据列位置获取所属的战区
    /// </summary>
    public static int GetBattleIndex(int col)
    {
        // Inclusive ranges 0-17, 18-36 and 37-54 cover every column, so gap columns count toward
        // an adjacent area; columns outside them, such as -1 or 55, fall back to area 0.
        for (int i = 0; i < BATTLE_COL_RANGE.Count; i++)
        {
            if (col >= BATTLE_COL_RANGE[i][0] && col <= BATTLE_COL_RANGE[i][1])
            {
                return i;
            }
        }
        return 0;
    }

    //根据当前战斗区域获取相邻的战斗区域的索引
    public static List<int> GetNeighbourBattleIndex(int battleIndex)
    {
        // Index 0 gives [1], 1 gives [0, 2], 2 gives [1].
        List<int> neighbourBattleIndexs = new List<int>();
        if (battleIndex > 0)//中间和右战斗区域都能获取到左战斗区域
            neighbourBattleIndexs.Add(battleIndex - 1);
        if (battleIndex < BATTLE_COUNT - 1)//只有左战斗区域和中战斗区域能获取到最右的战斗区域
            neighbourBattleIndexs.Add(battleIndex + 1);
        return neighbourBattleIndexs;
    }

    /// <summary>
    /// 两个战斗区域是否相邻
    /// </summary>
    public static bool IsNeighbourBattle(int battleIndexA, int battleIndexB)
    {
        return Mathf.Abs(battleIndexA - battleIndexB) == 1;
    }

    /// <summary>
    /// 根据列获取所属防御塔类型
    /// </summary>
    public static int GetTowerType(int col)
    {
        int battleIndex = GetBattleIndex(col);
        // Mirror columns are 8, 27 and 46, the middle column of each area; column 30 lies in area
        // 1 right of 27, so it returns the right tower.
        int mirrorCol = BATTLE_MIRROR_COL[battleIndex];
        if (col > mirrorCol) return TowerType.RIGHT_TOWER;
        if (col < mirrorCol) return TowerType.LEFT_TOWER;
        return TowerType.MAIN_TOWER;
    }
}
