/*
 * Plays cards automatically for one team. Each frame it refills water and, when enough is stored,
 * spawns the next card's soldiers through NPCManager.CreateSoldier, cycling through the card list
 * in order. The double-water event speeds up refilling, and Dispose must be called to drop that
 * listener.
 */
using System;
using System.Collections.Generic;
using usercmd;
using UnityEngine;
using Random = UnityEngine.Random;
public class PlayerAI
{
    private int _teamID;
    private List<uint> _cardList;
    private List<NPCDef> _cardDefList;
    private WaterController _waterControl;
    private int _cardIndex;
    public PlayerAI(int teamID, List<uint> cardList)
    {
        _teamID = teamID;
        _cardList = cardList;
        _cardDefList = new List<NPCDef>();
        foreach (uint id in _cardList)
        {
            NPCDef def = ConfigManager.NpcConfig.GetNpcDef(id);
            _cardDefList.Add(def);
        }
        _waterControl = new WaterController();
        _waterControl.Reset();
        BattleCommonManager.TimeCon.AddEventListener(BattleTimeEvent.DOUBLE_WATER, onDoubleWater);

    }

    public int TeamID
    {
        get
        {
            return _teamID;
        }
    }

    public void Update()
    {
        _waterControl.Update();
        // Needs at least cost + 1 water, so a cost-3 card waits for 4. The list must hold at least
        // one card.
        if (_waterControl.Water >= _cardDefList[_cardIndex].cost + 1)
        {
            NpcInfo info = new NpcInfo();
            info.id = _cardDefList[_cardIndex].id;
            info.teamID = _teamID;
            int index = TeamModel.Instance.GetHomeBattleIndex(_teamID);
            // The spawn column comes from the team's home battle index; the row is 22 for the
            // upper team and 10 otherwise.
            info.bornGridX = MapUtil.BATTLE_MIRROR_COL[index];
            if (TeamModel.Instance.IsUpTeam(_teamID))
            {
                info.bornGridY = 22;
            }
            else
            {
                info.bornGridY = 10;
            }
            NPCManager.CreateSoldier(info);
            _waterControl.UseWater((int)_cardDefList[_cardIndex].cost);
            _cardIndex++;
            // Wraps to the first card after the last one.
            if (_cardIndex >= _cardDefList.Count)
            {
                _cardIndex = 0;
            }
        }
    }
    private void onDoubleWater(BaseEvent evt)
    {
        _waterControl.SpeedUp();
    }
    public void Dispose()
    {
        BattleCommonManager.TimeCon.RemoveEventListener(BattleTimeEvent.DOUBLE_WATER, onDoubleWater);
        _waterControl.Dispose();
        _waterControl = null;
        _cardDefList.Clear();
        _cardList = null;
    }
}
