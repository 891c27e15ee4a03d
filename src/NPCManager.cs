/*
 * Keeps every battle unit in static collections and routes locally spawned units and server
 * messages to them. SetUp must run first: it builds the all-units list, per-team unit and tower
 * lists keyed 1..TEAM_COUNT, the server-id dictionary and the event dispatcher, and outside single
 * mode it registers the socket and team listeners. Units from server messages are keyed by server
 * id, while locally generated soldiers and towers go into the per-team lists that the target
 * searches read. Update drives every unit each frame, RemoveNPC and OnNPCDead unlink units before
 * disposing them, and Clear drops listeners and empties everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

/// <summary>
/// 士兵管理器
/// </summary>
public class NPCManager
{
    /// <summary>
    /// 士兵脚本对象即单位脚本对象列表
    /// </summary>
    private static List<NPC> _npcList;
    /// <summary>
    /// 士兵单位的游戏对象的父节点（地图块Layer）
    /// </summary>
    private static Transform _mapRoot;
    /// <summary>
    /// 队伍士兵单位列表，key队列id,value孤胆英雄队伍中士兵单位列表
    /// </summary>
    private static Dictionary<int, List<NPC>> _teamNPCDic;
    /// <summary>
    /// Per-team tower lists, keyed by team id like the unit lists. GetClosestTower searches only
    /// these.
    /// </summary>
    private static Dictionary<int, List<NPC>> _teamTowerDic;

    /// <summary>
    /// Units known to the server, keyed by server id. Every socket handler looks units up here and
    /// ignores ids it does not find.
    /// </summary>
    private static Dictionary<uint, NPC> _teamNPCIDDic;

    /// <summary>
    /// Parent transform for each unit's blood-bar UI.
    /// </summary>
    private static Transform _unitUIRoot;
    /// <summary>
    /// Backs the static event methods near the end of the class. It is created in SetUp, so those
    /// methods need SetUp to have run.
    /// </summary>
    private static EventDispatcher _dispatcher;
    public NPCManager()
    { }

    /// <summary>
    /// 新建单位列表及字典数据结构，增加网络监听回调
    /// </summary>
    public static void SetUp(Transform mapRoot, Transform uiRoot)
    {
        _mapRoot = mapRoot;
        _unitUIRoot = uiRoot;
        _npcList = new List<NPC>();
        _teamNPCDic = new Dictionary<int, List<NPC>>();
        _teamTowerDic = new Dictionary<int, List<NPC>>();
        _teamNPCIDDic = new Dictionary<uint, NPC>();
        // Team ids run from 1 to TEAM_COUNT inclusive. Indexing these dictionaries with any other
        // team id throws KeyNotFoundException.
        for (int i = 1; i <= TeamModel.Instance.TEAM_COUNT; i++)
        {
            _teamNPCDic.Add(i, new List<NPC>());
            _teamTowerDic.Add(i, new List<NPC>());
        }
        _dispatcher = new EventDispatcher();
        // Server and team listeners are registered only outside single mode, so in single mode
        // none of the socket handlers below run.
        if (Global.IsSingleMode == false)
        {
            SocketManager.AddCmdListener(MsgType.NpcAdd, OnNpcAdd);
            SocketManager.AddCmdListener(MsgType.NpcPath, OnNpcMove);
            SocketManager.AddCmdListener(MsgType.NpcMoveCmd, OnNpcMoveSync);
            SocketManager.AddCmdListener(MsgType.NpcSkillLead, OnNpcSkillRelease);
            SocketManager.AddCmdListener(MsgType.HpDecCmd, OnNpcHPUpdate);
            SocketManager.AddCmdListener(MsgType.KillObj, OnNPCDead);
            TeamModel.Instance.AddEventListener(TeamEvent.PLAYER_ADD, OnPlayerAdd);
        }

        // The preview container is built once and kept across Clear, so later SetUp calls reuse it
        // and only hide it.
        if (prevNpc == null)
        {
            prevNpc = GameObject.Instantiate((GameObject)Resources.Load(AssetPathUtil.GetOtherModel("PrevNpcContainer")));
            prevImg = prevNpc.AddComponent<BattleCardPrevImg>();
            _prevNpcList = new List<NPC>();
        }
        prevNpc.SetActive(false);
    }

    /// <summary>
    /// 监听服务器发来的新NPC消息，生成并添加该NPC到字典对象及列表中
    /// </summary>
    /// <param name="evt"></param>
    private static void OnNpcAdd(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        usercmd.MsgAddCellObj msg = socketEvt.GetData<usercmd.MsgAddCellObj>();
        foreach (MsgSceneObj data in msg.objs)
        {
            // Skips ids already registered, so a repeated add message does not create a second
            // unit.
            if (_teamNPCIDDic.ContainsKey(data.Id))
            {
                continue;
            }
            NpcInfo info = new NpcInfo();

            // The server position is converted to local pixel coordinates and used directly,
            // whereas GenerateSoldier derives the position from grid cells.
            Vector2 p = TeamModel.Instance.SwitchServerPixelPos(new Vector2(data.realposx, data.realposz));

            info.bornPX = p.x;
            info.bornPY = p.y;

            info.id = (uint)data.TemplateId;
            info.serverID = data.Id;
            info.teamID = data.battlepos;

            NPCDef def = ConfigManager.NpcConfig.GetNpcDef(info.id);

            info.def = def;
            NPC npc;
            // Building definitions get a Build instance; every other type gets a plain NPC.
            if (def.type == NPCType.BUILD)
            {
                npc = new Build();
            }
            else
            {
                npc = new NPC();
            }
            npc.SetParent(_mapRoot);
            npc.SetInfo(info);
            if (TeamModel.Instance.IsUpTeam(info.teamID))
            {
                npc.Direction = 4;
            }
            //创建血条
            UIBloodBar bar = PoolManager.GetBloodBarUI(info.teamID);
            bar.Parent = _unitUIRoot;
            npc.SetBloodBar(bar);
            // Server units join the all-units list and the id dictionary but not the per-team
            // lists. The target searches below therefore do not return them, and they get no
            // InputAI call.
            _npcList.Add(npc);
            _teamNPCIDDic.Add(data.Id, npc);
        }
    }

    /// <summary>
    /// 监听到服务器端发来移动消息，将其字典对象里对应的NPC移动到新的位置上
    /// </summary>
    /// <param name="evt"></param>
    private static void OnNpcMove(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        MsgPath data = socketEvt.GetData<MsgPath>();
        if (_teamNPCIDDic.ContainsKey(data.Id))
        {
            NPC npc = _teamNPCIDDic[data.Id];
            List<Vector2> points = new List<Vector2>();
            // Each path cell is a flat index that is split by COL_GRID_TOTAL into column and row.
            // For example, index 2*COL_GRID_TOTAL+5 becomes grid (5, 2), which is then mapped to
            // the local grid position.
            for (int i = data.Cells.Count, j = 0; j < i; j++)
            {
                float x = data.Cells[j] % MapUtil.COL_GRID_TOTAL;
                float y = Mathf.Floor(data.Cells[j] / MapUtil.COL_GRID_TOTAL);
                Vector2 gridP = new Vector2(x, y);
                Vector2 p = TeamModel.Instance.SwitchServerGridPos(gridP);
                points.Add(p);
            }
            // Speed arrives with the path message. OnNpcMoveSync only changes the stored speed and
            // does not start a new move.
            npc.Move(points, data.Speed);
        }
    }

    private static void OnNpcMoveSync(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        MsgSceneObj data = socketEvt.GetData<MsgSceneObj>();
        if (_teamNPCIDDic.ContainsKey(data.Id))
        {
            NPC npc = _teamNPCIDDic[data.Id];
            npc.Info.speed = data.speed;
        }
    }
    /// <summary>
    ///  监听服务器端发来释放技能的消息，将其字典对象里对应的NPC释放字典对象里对应的技能
    /// </summary>
    /// <param name="evt"></param>
    private static void OnNpcSkillRelease(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        SkillLead data = socketEvt.GetData<SkillLead>();
        // Caster and target must both be registered; otherwise the skill message is dropped.
        if (_teamNPCIDDic.ContainsKey(data.Id) && _teamNPCIDDic.ContainsKey(data.Tarid))
        {
            NPC npc = _teamNPCIDDic[data.Id];
            NPC target = _teamNPCIDDic[data.Tarid];
            AbilityDef skillDef = ConfigManager.AbilityConfig.GetAbilityDef(data.Skill);
            npc.Release(skillDef, target);
        }
    }

    /// <summary>
    /// 监听服务器端发来掉血的消息，将其字典对象里对应的NPC播放掉血显示
    /// </summary>
    /// <param name="evt"></param>
    private static void OnNpcHPUpdate(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        NpcAttack data = socketEvt.GetData<NpcAttack>();
        foreach (NpcHpDec hpData in data.list)
        {
            if (_teamNPCIDDic.ContainsKey(hpData.Id))
            {
                NPC npc = _teamNPCIDDic[hpData.Id];
                // The second argument is true when the damage came from a skill, that is, when
                // SkillId is non-zero. Unregistered ids in the list are skipped one by one.
                npc.BeDamaged(hpData.HpDec,data.SkillId!=0);
            }
        }
    }
    /// <summary>
    /// 监听到移除NPC消息，将其字典对象及列表对象里对应的这个NPC对象移除
    /// </summary>
    /// <param name="evt"></param>
    private static void OnNPCDead(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        MsgKillCellObj data = socketEvt.GetData<MsgKillCellObj>();
        if (_teamNPCIDDic.ContainsKey(data.Id))
        {
            NPC npc = _teamNPCIDDic[data.Id];
            if (_npcList.Contains(npc))
            {
                _npcList.Remove(npc);
            }
            _teamNPCIDDic.Remove(data.Id);
            // Towers are also unlinked from their team tower list and announce ENEMY_TOWER_DEAD
            // before Dead and Dispose run.
            if (npc is Tower)
            {
                _teamTowerDic[npc.Info.teamID].Remove(npc);
                DispatchEvent(new NPCEvent(NPCEvent.ENEMY_TOWER_DEAD, npc));
            }
            npc.Dead();
            npc.Dispose();
        }
    }
    /// <summary>
    /// 监听匹配人玩家添加后的更新，将对应队伍的塔显示玩家名字
    /// </summary>
    /// <param name="evt"></param>
    private static void OnPlayerAdd(BaseEvent evt)
    {
        // EventObj carries the team id. The first entry in that team's tower list gets the player
        // name, so the team must already have a tower by then.
        int teamID = (int)evt.EventObj;
        NPC tower = _teamTowerDic[teamID][0];
        tower.SetName(TeamModel.Instance.GetPlayerName(teamID));
    }

    /// <summary>
    /// 添加一批兵，cout参数在NPCdef里读取
    /// </summary>
    public static void CreateSoldier(NpcInfo info)
    {
        // The definition is stored in info first because GenerateSoldier reads info.def to choose
        // the class.
        NPCDef def = ConfigManager.NpcConfig.GetNpcDef(info.id);
        info.def = def;
        if (def.count > 1)
        {
            // Soldiers are spread on a circle of radius GRID_SIZE around the cell centre, using
            // sin for x and cos for y. 360 / count is integer division; count 4 gives 90 degrees
            // and offsets (0,+R), (+R,0), (0,-R), (-R,0).
            float space = 360 / def.count;
            for (int i = 0; i < def.count; i++)
            {
                float degrees = i * space;
                float x = Mathf.Sin(Mathf.Deg2Rad * degrees) * MapUtil.GRID_SIZE;
                float y = Mathf.Cos(Mathf.Deg2Rad * degrees) * MapUtil.GRID_SIZE;
                // Each soldier gets its own clone, so the offset positions do not overwrite each
                // other or the caller's info.
                NpcInfo tempInfo = info.Clone();
                tempInfo.bornPX = MapUtil.ColToPos(info.bornGridX) + x;
                tempInfo.bornPY = MapUtil.RowToPos(info.bornGridY) + y;
                // Passing false keeps the offset position instead of resetting it to the cell
                // centre.
                GenerateSoldier(tempInfo,false);
            }
        }
        else
        {
            GenerateSoldier(info);
        }
    }

    /// <summary>
    /// With isSingle true, the born position is reset to the centre of bornGridX/bornGridY; with
    /// false, the caller's bornPX/bornPY are kept. info.def must already be set.
    /// </summary>
    public static void GenerateSoldier(NpcInfo info, bool isSingle = true)
    {
        if (isSingle == true)
        {
            info.bornPX = MapUtil.ColToPos(info.bornGridX);
            info.bornPY = MapUtil.RowToPos(info.bornGridY);
        }
        NPC npc;
        if (info.def.type == NPCType.BUILD)
        {
            npc = new Build();
        }
        else
        {
            npc = new NPC();
        }
        npc.SetParent(_mapRoot);
        npc.SetInfo(info);
        // Locally generated units get AI and join their team list, which makes them visible to the
        // target searches. They are never entered in the server-id dictionary.
        npc.InputAI();
        if (TeamModel.Instance.IsUpTeam(info.teamID))
        {
            npc.Direction = 4;
        }
        //创建血条
        UIBloodBar bar = PoolManager.GetBloodBarUI(info.teamID);
        bar.Parent = _unitUIRoot;
        npc.SetBloodBar(bar);
        _teamNPCDic[info.teamID].Add(npc);
        _npcList.Add(npc);
    }

    /// <summary>
    /// Sets up a tower either locally (serverID 0) or as a server-known tower. Local towers join
    /// both team lists and get AI. Server towers are keyed by server id, and only ids 66601 and
    /// 77701 join the tower list. Every tower joins the all-units list.
    /// </summary>
    public static void CreateTower(NpcInfo info)
    {
        Tower tower = new Tower();
        tower.SetParent(_mapRoot);
        info.def = ConfigManager.NpcConfig.GetNpcDef(info.id);
        tower.SetInfo(info);
        UIBloodBar bar;
        int index = TeamModel.Instance.GetHomeBattleIndex(info.teamID);
        if (TeamModel.Instance.IsUpTeam(info.teamID))
        {
            tower.Direction = 4;
        }
        bar = PoolManager.GetBloodBarUI(info.teamID);
        // Towers with these two ids also show the team's player name on their blood bar.
        if (info.id == 66601 || info.id == 77701)
        {
            bar.SetName(TeamModel.Instance.GetPlayerName(info.teamID));
        }
        tower.SetBloodBar(bar);
        bar.Parent = _unitUIRoot;
        List<NPC> TowerList = _teamTowerDic[info.teamID];
        if (info.serverID == 0u)
        {
            List<NPC> npcList = _teamNPCDic[info.teamID];
            TowerList.Add(tower);
            npcList.Add(tower);
            tower.InputAI();
        }
        else
        {
            _teamNPCIDDic.Add(info.serverID, tower);
            if (info.id == 66601 || info.id == 77701)
            {
                TowerList.Add(tower);
            }
        }
        _npcList.Add(tower);
    }

    /// <summary>
    /// 返回距离当前士兵最近的敌方塔
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static NPC GetClosestTower(NPC self)
    {
        // Starts at float.MaxValue so the first tower checked always wins, and returns null when
        // the searched teams have no towers. Only the teams returned by GetThroughTeam for the
        // caller's team are searched.
        float closestD = Single.MaxValue;
        NPC closestNPC = null;
        List<int> teamIDList = TeamModel.Instance.GetThroughTeam(self.Info.teamID);
        foreach (int teamID in teamIDList)
        {
            List<NPC> tempList = _teamTowerDic[teamID];
            foreach (NPC npc in tempList)
            {
                // Distance is measured between GridPos values. On equal distances the earlier
                // tower is kept, because the comparison is strict.
                float dis = Vector2.Distance(self.GridPos, npc.GridPos);
                if (dis < closestD)
                {
                    closestD = dis;
                    closestNPC = npc;
                }
            }
        }
        return closestNPC;
    }

    /// <summary>
    /// 返回当前士兵攻击范围内的第一个敌方单位
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static NPC GetEnemyInAttackRange(NPC self)
    {
        // Returns the first match in list order, not the nearest. Use GetClosestEnemyInGuardRange
        // when nearness matters.
        List<int> teamIDList = TeamModel.Instance.GetThroughTeam(self.Info.teamID);
        foreach (int teamID in teamIDList)
        {
            List<NPC> tempList = _teamNPCDic[teamID];
            foreach (NPC npc in tempList)
            {
                // Bit test: a candidate passes only if every bit of its type is set in the
                // caller's targetType. For example, targetType 3 accepts types 1, 2 and 3 but not
                // 4.
                if ((self.Definition.targetType & npc.Definition.type) == npc.Definition.type && npc.IsDead() == false)
                {
                    float dis = Vector3.Distance(self.GridPos, npc.GridPos);
                    // The bound is the ability's shootRange and is strict, so a unit exactly at
                    // shootRange is not picked.
                    if (dis < self.AbilityDefinition.shootRange)
                    {
                        return npc;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 返回当前士兵守护范围内的最近的一个敌方单位
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static NPC GetClosestEnemyInGuardRange(NPC self)
    {
        NPC target = null;
        float closestD = Single.MaxValue;
        List<int> teamIDList = TeamModel.Instance.GetThroughTeam(self.Info.teamID);
        foreach (int teamID in teamIDList)
        {
            List<NPC> tempList = _teamNPCDic[teamID];
            foreach (NPC npc in tempList)
            {
                if ((self.Definition.targetType & npc.Definition.type) == npc.Definition.type && npc.IsDead() == false)
                {
                    float dis = Vector3.Distance(self.GridPos, npc.GridPos);
                    // The guard range comes from the unit definition rather than the ability, and
                    // it is also a strict bound.
                    if (dis < self.Definition.guardRange)
                    {
                        if (dis < closestD)
                        {
                            closestD = dis;
                            target = npc;
                        }
                    }
                }
            }
        }
        return target;
    }
    /// <summary>
    /// 根据服务器的uid返回指定单位
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public static NPC GetNPC(uint uid)
    {
        // Returns null for unknown ids, including locally generated soldiers and local towers,
        // which never enter this dictionary.
        if (_teamNPCIDDic.ContainsKey(uid))
        {
            return _teamNPCIDDic[uid];
        }
        return null;
    }
    /// <summary>
    /// 获取一个范围内的与敌方单位列表
    /// </summary>
    /// <param name="center"></param>
    /// <param name="range"></param>
    /// <returns></returns>
    public static List<NPC> GetOppontentList(Vector2 center, float range, int teamID)
    {
        // Unlike the searches above, this has no targetType filter and the range is inclusive.
        // center is compared with GridPos, so it must be in the same grid units.
        List<NPC> list = new List<NPC>();
        List<int> teamIDList = TeamModel.Instance.GetThroughTeam(teamID);
        foreach (int id in teamIDList)
        {
            List<NPC> tempList = _teamNPCDic[id];
            foreach (NPC npc in tempList)
            {
                if (npc.IsDead() == false)
                {
                    float dis = Vector2.Distance(center, npc.GridPos);
                    if (dis <= range)
                    {
                        list.Add(npc);
                    }
                }
            }
        }
        return list;
    }


    /// <summary>
    /// 移除单位：若为塔则从队伍塔列表移除，主塔被毁时一并移除该队伍其余塔，并派发塔被毁事件
    /// </summary>
    public static void RemoveNPC(NPC npc)
    {
        if (_npcList.Contains(npc))
        {
            _npcList.Remove(npc);
        }
        // For towers, both the team unit list and the team tower list are updated.
        // ENEMY_TOWER_DEAD is dispatched only when the tower was still in its tower list.
        if (npc is Tower)
        {
            int teamID = TeamModel.Instance.GetOppositeTeamID(npc.Info.teamID);
            List<NPC> TowerList = _teamTowerDic[npc.Info.teamID];
            _teamNPCDic[npc.Info.teamID].Remove(npc);
            if (TowerList.Contains(npc))
            {
                TowerList.Remove(npc);
                
                // The loop only disposes the other towers and unlinks them from the unit lists.
                // Clearing TowerList afterwards removes them from the tower list, because removing
                // from it inside the foreach would throw.
                if (npc.Definition.id == 66601 || npc.Definition.id == 77701)
                {
                    foreach (NPC otherNPC in TowerList)
                    {
                        otherNPC.PlayDeadEffect();
                        otherNPC.Dispose();
                        // Removing from _npcList and the team list while iterating TowerList is
                        // fine, since these are separate lists.
                        _npcList.Remove(otherNPC);
                        _teamNPCDic[otherNPC.Info.teamID].Remove(otherNPC);
                    }
                    TowerList.Clear();
                }
                DispatchEvent(new NPCEvent(NPCEvent.ENEMY_TOWER_DEAD, npc));
            }
        }
        else
        {
            List<NPC> npcList = _teamNPCDic[npc.Info.teamID];
            if (npcList.Contains(npc))
            {
                npcList.Remove(npc);
            }
        }
        // The unit itself is disposed in both branches, after it has been unlinked.
        npc.Dispose();
    }
    /// <summary>
    /// 每帧更新所有NPC（包括塔），调用每个NPC自己的update
    /// </summary>
    public static void Update()
    {
        // Units must not be added to or removed from _npcList during an npc.Update call, because
        // foreach over a List throws when the list changes.
        foreach (NPC npc in _npcList)
        {
            npc.Update();
        }
    }

    
    /// <summary>
    /// 移除服务器端发来的NPC相关网络监听回调，
    /// 清空单位列表、队伍士兵单位列表、队伍塔列表及服务器id字典，移除所有事件监听
    /// </summary>
    public static void Clear()
    {
        SocketManager.RemoveCmdListener(MsgType.NpcAdd, OnNpcAdd);
        SocketManager.RemoveCmdListener(MsgType.NpcPath, OnNpcMove);
        SocketManager.RemoveCmdListener(MsgType.NpcMoveCmd, OnNpcMoveSync);
        SocketManager.RemoveCmdListener(MsgType.NpcSkillLead, OnNpcSkillRelease);
        SocketManager.RemoveCmdListener(MsgType.HpDecCmd, OnNpcHPUpdate);
        SocketManager.RemoveCmdListener(MsgType.KillObj, OnNPCDead);

        // The per-team dictionaries are emptied, not refilled, so SetUp has to run again before
        // any creation or lookup by team id.
        _npcList.Clear();
        _teamNPCDic.Clear();
        _teamTowerDic.Clear();
        _teamNPCIDDic.Clear();

        TeamModel.Instance.RemoveEventListener(TeamEvent.PLAYER_ADD, OnPlayerAdd);
        // External listeners on this manager are dropped too. The dispatcher object itself stays,
        // and the preview container is not touched.
        RemoveAllEventListener();
        _mapRoot = null;
        _unitUIRoot = null;
    }

    public static void RemoveAllEventListener()
    {
        _dispatcher.RemoveAllEventListender();
    }
    public static bool HasEventListener(string type)
    {
        return _dispatcher.HasEventListener(type);
    }
    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.AddEventListener(type, listener);
    }
    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.RemoveEventListener(type, listener);
    }
    public static void DispatchEvent(BaseEvent evt)
    {
        _dispatcher.DispatchEvent(evt);
    }
    public static void CreatePrevSoldier()
    {
        // Builds a preview of the selected card on prevNpc. Magic cards show only a damage-range
        // square. Other cards place preview units around grid (0,0) in the same circle layout as
        // CreateSoldier.
        CardInfo info = Global.ActorModel.CardCon.SelectCard;
        NPCDef def = ConfigManager.NpcConfig.GetNpcDef(info.ID);
        prevImg.Def = def;
        if (info.type == NPCType.MAGIC)
        {
            if (_damageRangeUI == null)
            {
                _damageRangeUI = GameObject.Instantiate(Resources.Load<GameObject>(AssetPathUtil.GetBattleUI("UIDamageRange")));
            }
            RectTransform rect = _damageRangeUI.GetComponent<RectTransform>();
            AbilityDef ability = ConfigManager.AbilityConfig.GetAbilityDef(def.abilityIDList[0]);
            // The side length is the diameter in pixels, so damageRange 2 gives 4 * GRID_SIZE per
            // side. Only the first ability in the list is used.
            rect.sizeDelta = new Vector2(ability.damageRange * 2 * MapUtil.GRID_SIZE, ability.damageRange * 2 * MapUtil.GRID_SIZE);
            // Passing false keeps the square's local transform values, so it is placed relative to
            // the container.
            _damageRangeUI.transform.SetParent(prevNpc.transform, false);
            _damageRangeUI.SetActive(true);
        }
        else
        {
            NpcInfo testInfo = new NpcInfo();
            testInfo.bornGridX = 0;
            testInfo.bornGridY = 0;
            testInfo.teamID = TeamModel.Instance.MyTeamID;
            testInfo.id = def.id;
            testInfo.def = def;
            if (def.count > 1)
            {
                float space = 360 / def.count;
                for (int i = 0; i < def.count; i++)
                {
                    float degrees = i * space;
                    float x = Mathf.Sin(Mathf.Deg2Rad * degrees) * MapUtil.GRID_SIZE;
                    float y = Mathf.Cos(Mathf.Deg2Rad * degrees) * MapUtil.GRID_SIZE;
                    NpcInfo tempInfo = testInfo.Clone();
                    tempInfo.bornPX = MapUtil.ColToPos(testInfo.bornGridX) + x;
                    tempInfo.bornPY = MapUtil.RowToPos(testInfo.bornGridY) + y;
                    GeneratePrevSoldier(tempInfo, prevNpc.transform, false);
                }
            }
            else
            {
                GeneratePrevSoldier(testInfo, prevNpc.transform, true);
            }
        }

        // The container is reparented under the map root on each call, keeping its local
        // coordinates, and then shown.
        prevNpc.transform.SetParent(BattleCommonManager.MapRoot, false);
        prevNpc.SetActive(true);
    }
    
    /// <summary>
    /// Preview units use PrevBuild or PrevNPC and get no AI, no blood bar and no entry in the
    /// battle lists. They are tracked only in _prevNpcList so RemovePrevNpc can dispose them.
    /// </summary>
    public static void GeneratePrevSoldier(NpcInfo info, Transform parent, bool isSingle = true)
    {
        if (isSingle == true)
        {
            info.bornPX = MapUtil.ColToPos(info.bornGridX);
            info.bornPY = MapUtil.RowToPos(info.bornGridY);
        }
        NPC npc;
        if (info.def.type == NPCType.BUILD)
        {
            npc = new PrevBuild();
        }
        else
        {
            npc = new PrevNPC();
        }
        _prevNpcList.Add(npc);
        npc.SetInfo(info);
        npc.SetParent(parent);
    }
    

    
    /// <summary>
    /// Hides the container, disposes every preview unit and hides the damage-range square. The
    /// container and square objects are kept for the next preview. Unity's bool check on these
    /// objects also treats destroyed objects as false.
    /// </summary>
    public static void RemovePrevNpc()
    {
        if (prevNpc)
        {
            prevNpc.SetActive(false);
        }
        foreach (NPC npc in _prevNpcList)
        {
            npc.Dispose();
        }
        _prevNpcList.Clear();
        if (_damageRangeUI)
        {
            _damageRangeUI.SetActive(false);
        }
    }
    /// <summary>
    /// Preview state is created in SetUp or on first use and is not reset by Clear.
    /// </summary>
    private static GameObject prevNpc;
    private static BattleCardPrevImg prevImg;
    private static List<NPC> _prevNpcList;
    private static GameObject _damageRangeUI;
}
