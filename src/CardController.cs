/*
 * Battle card data and timing. CardInfo fills its name, model id and type from the NPC config when
 * its ID is set. BattleTimeController runs the match clock, locally in single mode or from server
 * time online, and dispatches double-water, additional-time and time-over events. CardController
 * keeps an eight-slot card rotation, built randomly offline or from CardLibrary, and rotates it
 * when a card is used offline or when the server's sync message arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 卡牌数据
/// </summary>
public class CardInfo
{
    private uint _id;   //NPC配置表中的ID

    public uint ID
    {
        get
        {
            return _id;
        }

        // Setting ID looks the NPC up in config and overwrites _name, resID and type, so values
        // assigned to resID or type before ID are lost.
        set
        {
            _id = value;
            NPCDef npc = ConfigManager.NpcConfig.GetNpcDef(_id);

            _name = npc.name;
            resID = npc.modelID;
            type = npc.type;
        }
    }
    public uint Cost;
    public uint resID;
    public uint type;

    public uint level;
    public uint num;
    public uint index;

    public CardPackageStatus status;
    string _name;

    public string Name
    {
        get
        {
            return _name;
        }
    }
}
/// <summary>
/// In single mode a 180 second phase switches to double water at 60 seconds left, then a 120 second
/// additional phase ends in TIME_OVER; online the clock counts down from the last server-synced
/// value and phase events come from server commands.
/// </summary>
public class BattleTimeController : EventDispatcher
{
    float FULL_TIME = 180;
    float ADDTIONAL_TIME = 120;
    float SPEED_UP_TIME = 60;

    float startTime;

    int _countTime;

    int _syncedTime;

    bool isSpeedUp;
    bool isAddtional;

    bool isTimeOver;


    public BattleTimeController()
    {
        SocketManager.AddCmdListener(CmdId.RetRoomTime, OnRoomTime);
        SocketManager.AddCmdListener(CmdId.RetDoubleWater, OnDoubleWater);
        SocketManager.AddCmdListener(CmdId.RetSuddenlyDie, OnSuddenlyDie);
        SocketManager.AddCmdListener(CmdId.RetEnd, OnEnd);

        _countTime = System.Convert.ToInt32(FULL_TIME);
        _syncedTime = _countTime;
    }

    public void Dispose()
    {
        SocketManager.RemoveCmdListener(CmdId.RetRoomTime, OnRoomTime);
        SocketManager.RemoveCmdListener(CmdId.RetDoubleWater, OnDoubleWater);
        SocketManager.RemoveCmdListener(CmdId.RetSuddenlyDie, OnSuddenlyDie);
        SocketManager.RemoveCmdListener(CmdId.RetEnd, OnEnd);
        RemoveAllEventListender();
        // Setting isTimeOver makes Update return at once from now on.
        isTimeOver = true;
    }

    public void Start()
    {
        // Start fixes the reference time that every elapsed-time calculation subtracts from
        // Time.time.
        startTime = Time.time;
    }

    public void Update()
    {
        if (isTimeOver)
        {
            return;
        }

        if (Global.IsSingleMode)
        {
            if (!isAddtional)
            {
                Normal();
            }
            else
            {
                Additional();
            }
        }
        else
        {
            CountOnlineTime();
        }
    }

    void Normal()
    {
        // Convert.ToInt32 rounds to nearest: 0.6 seconds after start gives 180 - 0.6 = 179.4, so
        // 179.
        _countTime = System.Convert.ToInt32(FULL_TIME - (Time.time - startTime));

        // isSpeedUp makes the double water event fire only once, the first update with 60 or fewer
        // seconds left.
        if (_countTime <= SPEED_UP_TIME && !isSpeedUp)
        {
            Debug.Log("water speed up.....");
            PopManager.ShowSimpleItem("双倍圣水时间！", POP_TYPE.warning, 2);
            DispatchEvent(new BattleTimeEvent(BattleTimeEvent.DOUBLE_WATER));
            isSpeedUp = true;
        }

        if (_countTime <= 0 && !isAddtional)
        {
            PopManager.ShowSimpleItem("所有战场全部打开", POP_TYPE.warning, 2);
            DispatchEvent(new BattleTimeEvent(BattleTimeEvent.ADDITIONAL_TIME));
            // Resetting startTime makes the additional phase count its 120 seconds from this
            // moment.
            startTime = Time.time;
            isAddtional = true;
        }
    }

    void Additional()
    {
        _countTime = System.Convert.ToInt32(ADDTIONAL_TIME - (Time.time - startTime));

        if (_countTime <= 0)
        {
            isTimeOver = true;
            DispatchEvent(new BattleTimeEvent(BattleTimeEvent.TIME_OVER));
            return;
        }


    }

    public string countTimeStr
    {
        get
        {
            return StringUtil.WatchFormat((uint)_countTime);
        }
    }

    void CountOnlineTime()
    {
        // Counts down from the last synced value: 2.3 seconds after the server reported 90 this
        // gives 87.7, rounded to 88, and it is clamped at 0.
        _countTime = System.Convert.ToInt32(_syncedTime - (Time.time - startTime));
        if (_countTime < 0)
        {
            _countTime = 0;
        }
    }

    void OnRoomTime(BaseEvent e)
    {
        SocketEvent se = e as SocketEvent;
        usercmd.MsgSyncRoomTime msg = se.GetData<usercmd.MsgSyncRoomTime>();

        // Each server time message becomes the new base for CountOnlineTime.
        _countTime = (int)msg.Lefttime;
        _syncedTime = _countTime;
        startTime = Time.time;
    }

    void OnDoubleWater(BaseEvent e)
    {
        Debug.Log("online water speed up.....");
        PopManager.ShowSimpleItem("双倍圣水时间！", POP_TYPE.warning, 2);
        DispatchEvent(new BattleTimeEvent(BattleTimeEvent.DOUBLE_WATER));
    }

    void OnSuddenlyDie(BaseEvent e)
    {
        PopManager.ShowSimpleItem("所有战场全部打开", POP_TYPE.warning, 2);
        DispatchEvent(new BattleTimeEvent(BattleTimeEvent.ADDITIONAL_TIME));
    }

    void OnEnd(BaseEvent e)
    {
        Debug.Log("ROOM TIME OVER==========");
        isTimeOver = true;
        DispatchEvent(new BattleTimeEvent(BattleTimeEvent.TIME_OVER));
        PopManager.ShowSimpleItem("游戏结束", POP_TYPE.warning, 1.5f);
    }
}

public class CardController : EventDispatcher
{
    List<CardInfo> _cardList;
    CardInfo _selectCardInfo;
    uint nextID;

    public CardController()
    {
        _cardList = new List<CardInfo>();
        if (Global.IsSingleMode)
        {
            InitCardsOffline();
        }
        SocketManager.AddCmdListener(CmdId.RetSyncFightHero, onSyncCardList);
    }

    private void onSyncCardList(BaseEvent e)
    {
        SocketEvent se = e as SocketEvent;
        usercmd.MsgSyncFightHero msg = se.GetData<usercmd.MsgSyncFightHero>();


        // nextID is stored before the rotation so _DoUseCard checks against the server's new
        // value.
        uint id = msg.TypeID;
        nextID = msg.NextID;
        int index = -1;
        // The first card with a matching ID is used; if none matches, no event is sent and the
        // list is unchanged.
        foreach (CardInfo c in _cardList)
        {
            if (c.ID == id)
            {
                index = _cardList.IndexOf(c);
                break;
            }
        }
        if (index != -1)
        {
            // USE_CARD goes out before the list is rotated, and _DoUseCard then sends
            // LIST_CHANGED.
            DispatchEvent(new BattleCardEvent(BattleCardEvent.USE_CARD, _cardList[index]));
            _DoUseCard(index);
        }
    }

    public List<CardInfo> CardList
    {
        get
        {
            return _cardList;
        }
    }

    public CardInfo SelectCard
    {
        get
        {
            return _selectCardInfo;
        }
        set
        {
            _selectCardInfo = value;
        }
    }

    /// <summary>
    /// 单人版卡牌随机工具
    /// </summary>
    void InitCardsOffline()
    {
        List<NPCDef> temp = new List<NPCDef>();
        //过滤掉炮塔和建筑物
        foreach (NPCDef v in ConfigManager.NpcConfig.NpcDic.Values)
        {
            // Towers, buildings and magic NPCs are kept out of the offline deck.
            if (v.type == NPCType.TOWER || v.type == NPCType.BUILD || v.type == NPCType.MAGIC)
            {
                continue;
            }
            else
            {
                temp.Add(v);
            }
        }

        int len = temp.Count;
        int n = len <= 8 ? len : 8;

        // Picks up to eight distinct NPCs at random: each pick removes its entry from temp, and
        // the upper bound of Random.Range is exclusive.
        for (int j = 0; j < n; j++)
        {
            int index = UnityEngine.Random.Range(0, temp.Count);
            NPCDef npcDef = temp[index];
            temp.RemoveAt(index);

            CardInfo c = new CardInfo();
            // ID is set first because its setter overwrites resID and type; resID then comes from
            // cardID rather than modelID.
            c.ID = npcDef.id;
            c.resID = npcDef.cardID;
            c.Cost = npcDef.cost;
            c.type = npcDef.type;
            _cardList.Add(c);
        }
    }

    public void InitCards()
    {
        List<uint> cardlibrary = CardLibrary.CardList;
        // With no library assigned, the current cards are kept and no INIT_CARDS event is sent.
        if (cardlibrary == null)
        {
            return;
        }
        _cardList.Clear();
        for (int i = 0; i < cardlibrary.Count; i++)
        {
            NPCDef npcDef = ConfigManager.NpcConfig.GetNpcDef(cardlibrary[i]);
            CardInfo c = new CardInfo();
            c.ID = npcDef.id;
            c.resID = npcDef.cardID;
            c.Cost = npcDef.cost;
            c.type = npcDef.type;
            _cardList.Add(c);
        }
        DispatchEvent(new BattleCardEvent(BattleCardEvent.INIT_CARDS));
    }

    public bool UseCardOffline(CardInfo info)
    {
        // IndexOf compares by reference, since CardInfo does not override Equals, so info must be
        // an instance taken from this list.
        int j = _cardList.IndexOf(info);
        if (j == -1)
        {
            return false;
        }
        DispatchEvent(new BattleCardEvent(BattleCardEvent.USE_CARD, info));
        _DoUseCard(j);
        return true;
    }

    public void Dispose()
    {
        SocketManager.RemoveCmdListener(usercmd.MsgType.RetSyncFightHero, onSyncCardList);
        RemoveAllEventListender();
        _selectCardInfo = null;
    }

    /// <summary>
    /// Needs at least eight cards. The used card moves to slot 7, the card in slot 4 takes its
    /// place and slots 5 to 7 shift down: A B C D E F G H with index 1 becomes A E C D F G H B.
    /// </summary>
    private void _DoUseCard(int index)
    {
        List<CardInfo> temp = new List<CardInfo>();
        temp.Add(_cardList[5]);
        temp.Add(_cardList[6]);
        temp.Add(_cardList[7]);
        temp.Add(_cardList[index]);

        _cardList[index] = _cardList[4];

        for (int k = 0; k < 4; k++)
        {
            _cardList[4 + k] = temp[k];
        }
        // Online, the new slot 4 card is expected to equal the server's nextID; a mismatch is only
        // logged.
        if (_cardList[4].ID != nextID && !Global.IsSingleMode)
        {
            Debug.Log("卡牌和服务器不同步了，要重拉一下");
        }
        DispatchEvent(new BattleCardEvent(BattleCardEvent.LIST_CHANGED));
    }
}
