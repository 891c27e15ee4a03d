/*
 * Keeps one team's list of grid rectangles where building is forbidden, and dispatches UPDATE with
 * the Rect that changed. The constructor builds a rectangle covering each whole battlefield plus
 * three tower rectangles at the team's edge of the map, and every battlefield rectangle starts out
 * forbidden. Opening a battlefield swaps its whole rectangle for its tower rectangles; the home
 * battlefield opens at construction and others on TeamModel's OPEN_BATTLE. RemoveTowerArea later
 * drops tower rectangles, while GetForbidAreaList and IsInForbidden read the current list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 防建造区域数据
/// </summary>
public class ForbiddenAreaModel : EventDispatcher
{
    #region 变量
    private int _teamID;

    private bool _isUpTeam;

    private List<Rect> _areaList;

    private Dictionary<int,Rect> _battleAreaDic;                // 战场禁建区域

    private Dictionary<int,Dictionary<int,Rect>> _battleTowerAreaDic;   // 战场防御塔禁建区域

    private int _battleIndex;   // 战场
  
    /// <summary>
    /// Battlefield indexes already swapped to tower areas, so UpdateBattleArea acts only once per
    /// index.
    /// </summary>
    private List<int> _openedBattle;    // 已经开放战场
    #endregion

    #region 限制区域数据
    private Vector2 _towerForbidRange;

    private Vector2 _mainTowerForbidRange;

    /// <summary>
    /// The first value of each pair is the battlefield's starting column used for every rectangle
    /// below: 0, 19 and 38.
    /// </summary>
    private static List<List<int>> AREA_COL_RANGE = new List<List<int>>() //战场列偏移范围
    {
        new List<int>(){0,16},
        new List<int>(){19,35},
        new List<int>(){38,54}
    };
    #endregion

    public ForbiddenAreaModel(int teamID)
    {
        _teamID = teamID;
        _isUpTeam = TeamModel.Instance.IsUpTeam(_teamID);
        _battleIndex = TeamModel.Instance.GetHomeBattleIndex(_teamID);
        _areaList = new List<Rect>();
        _battleAreaDic = new Dictionary<int, Rect>();
        _battleTowerAreaDic = new Dictionary<int, Dictionary<int, Rect>>();
        _openedBattle = new List<int>();

        _towerForbidRange = new Vector2(8.5f, 6f);
        _mainTowerForbidRange = new Vector2(17, 11);

        for (int i = 0; i < MapUtil.BATTLE_COUNT; i++)
        {
            Rect forbidRect = new Rect(AREA_COL_RANGE[i][0],0,MapUtil.COL_GRID, MapUtil.ROW_GRID);
            _areaList.Add(forbidRect);
            _battleAreaDic[i] = forbidRect;
            _battleTowerAreaDic.Add(i, new Dictionary<int, Rect>());
            Dictionary<int, Rect> towerAreaDic = _battleTowerAreaDic[i];
           
            if (_isUpTeam)
            {
                // Up team towers sit at the top rows: the main tower is Rect(x, 0, 17, 11), left
                // is Rect(x, 10, 8.5, 6) and right is Rect(x + 8.5, 10, 8.5, 6). The side towers
                // start at row 11 - 1 = 10, one row inside the main tower area.
                towerAreaDic.Add(TowerType.LEFT_TOWER, new Rect(AREA_COL_RANGE[i][0], _mainTowerForbidRange.y - 1, _towerForbidRange.x, _towerForbidRange.y));
                towerAreaDic.Add(TowerType.RIGHT_TOWER, new Rect(AREA_COL_RANGE[i][0] + _towerForbidRange.x, _mainTowerForbidRange.y - 1, _towerForbidRange.x, _towerForbidRange.y));
                towerAreaDic.Add(TowerType.MAIN_TOWER, new Rect(AREA_COL_RANGE[i][0], 0, _mainTowerForbidRange.x, _mainTowerForbidRange.y));
            }
            else
            {
                // Down team towers mirror this at the bottom. The main tower starts at row
                // ROW_GRID - 11, and the side towers start at ROW_GRID - 11 - 6 = ROW_GRID - 17,
                // directly above it with no overlap.
                towerAreaDic.Add(TowerType.LEFT_TOWER, new Rect(AREA_COL_RANGE[i][0], MapUtil.ROW_GRID - _mainTowerForbidRange.y - _towerForbidRange.y, _towerForbidRange.x, _towerForbidRange.y));
                towerAreaDic.Add(TowerType.RIGHT_TOWER, new Rect(AREA_COL_RANGE[i][0] + _towerForbidRange.x, MapUtil.ROW_GRID - _mainTowerForbidRange.y - _towerForbidRange.y, _towerForbidRange.x, _towerForbidRange.y));
                towerAreaDic.Add(TowerType.MAIN_TOWER, new Rect(AREA_COL_RANGE[i][0], MapUtil.ROW_GRID - _mainTowerForbidRange.y, _mainTowerForbidRange.x, _mainTowerForbidRange.y));
            }
        }

        // No listener can be attached yet, so this first UPDATE reaches nobody. A view reading the
        // list afterwards already sees the home battlefield as open.
        UpdateBattleArea(_battleIndex);
        TeamModel.Instance.AddEventListener(TeamEvent.OPEN_BATTLE, OnBattleOpen);
    }

    #region 更新防建区域
    /// <summary>
    /// 更新战场限建区域
    /// </summary>
    private void UpdateBattleArea(int battleIndex)
    {
        if (_openedBattle.Contains(battleIndex))
        {
            return;
        }
        _openedBattle.Add(battleIndex);
        Rect battleRect = _battleAreaDic[battleIndex];
        _areaList.Remove(battleRect);
        _battleAreaDic.Remove(battleIndex);

        Dictionary<int,Rect> towerForbidDic = _battleTowerAreaDic[battleIndex];
        // The event carries the removed battlefield Rect so a view can delete its rectangle. The
        // view finds the added tower Rects as new list entries.
        _areaList.AddRange(towerForbidDic.Values);
        DispatchEvent(new BaseEvent(BaseEvent.UPDATE, battleRect));   
    }

    /// <summary>
    /// 通过战场
    /// 从本队方向开始计算 0 左，1 中，2右
    /// </summary>
    /// <param name="evt"></param>
    private void OnBattleOpen(BaseEvent evt)
    {
        List<int> openBattleList = TeamModel.Instance.GetThroughBattle(_teamID);
        foreach (int battleIndex in openBattleList)
        {
            UpdateBattleArea(battleIndex);
        }
    }

    /// <summary>
    /// 更新防御塔禁建区域
    /// 根据防建设数据更新禁建区域
    /// </summary>
    /// <param name="teamID"></param>
    /// <param name="towerType"></param>
    public void RemoveTowerArea(int teamID,int towerType)
    {
        // The battlefield is the home battlefield of the teamID argument, which need not be this
        // model's team.
        int battleIndex = TeamModel.Instance.GetHomeBattleIndex(teamID);
        Dictionary<int, Rect> battleTowerAreaDic = _battleTowerAreaDic[battleIndex];
        // Losing the main tower removes all remaining tower rectangles of that battlefield. In
        // both branches the dictionary entries are dropped even while the battlefield is closed,
        // so a later opening adds only the surviving towers.
        if (towerType == TowerType.MAIN_TOWER)
        {
            foreach (int currTowerType in battleTowerAreaDic.Keys)
            { 
                if(_openedBattle.Contains(battleIndex))
                {
                    _areaList.Remove(battleTowerAreaDic[currTowerType]);
                    DispatchEvent(new BaseEvent(BaseEvent.UPDATE, battleTowerAreaDic[currTowerType]));
                }
            }
            battleTowerAreaDic.Clear();
        }
        else
        {
            Rect towerForbidRect = battleTowerAreaDic[towerType];
            battleTowerAreaDic.Remove(towerType);
            if (_openedBattle.Contains(battleIndex))
            {
                _areaList.Remove(towerForbidRect);
                DispatchEvent(new BaseEvent(BaseEvent.UPDATE, towerForbidRect));
            }
        }
    }

    #endregion

    /// <summary>
    /// 获取禁建区域
    /// </summary>
    /// <returns></returns>
    public List<Rect> GetForbidAreaList()
    {
        return _areaList;
    }

    /// <summary>
    /// 是否在禁建区域
    /// </summary>
    /// <param name="gridPos"></param>
    /// <returns></returns>
    public bool IsInForbidden(Vector2 gridPos,bool isMagic = false)
    {
        if (isMagic)
        {
            int battleIndex = MapUtil.GetBattleIndex((int)gridPos.x);
            // Magic placement ignores the rectangles. A position is forbidden when its
            // battlefield, found from its column, is not among the through battles of MyTeamID.
            int index = TeamModel.Instance.GetThroughBattle(TeamModel.Instance.MyTeamID).IndexOf(battleIndex);
            return index == -1;
        }
        else
        {
            // Returns true on the first rectangle containing the position; an empty list means
            // nothing is forbidden.
            foreach (Rect rect in _areaList)
            {
                if (MathUtil.IsInRect(gridPos, rect))
                {
                    return true;
                }
            }
            return false;
        }  
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
        TeamModel.Instance.RemoveEventListener(TeamEvent.OPEN_BATTLE, OnBattleOpen);
        RemoveAllEventListender();
    }

    #region 处理配置
    private void Config()
    {
    }
    #endregion
}
