/*
 * Lazily created singleton whose Setup registers socket command handlers. Each handler casts the
 * event to SocketEvent, reads its typed payload, then echoes a request, shows a popup or passes
 * scene data to DebugManager. Until Setup is called, none of the handlers registered there receive
 * anything.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 战斗相关服务器消息监听
/// </summary>
public class BattleCmdListener
{
    private static BattleCmdListener _instance;

    public static BattleCmdListener Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleCmdListener();
            }
            return _instance;
        }
    }

    public void Setup()
    {
        SocketManager.AddCmdListener(CmdId.Error, OnError);

        //测试连接接口
        SocketManager.AddCmdListener(CmdId.MsgTestOne, onTestMsgOne);
        SocketManager.AddCmdListener(CmdId.MsgTestTwo, onTestMsgTwo);
    }

    /// <summary>
    /// Answers the server's test message with the matching request carrying the same Val, then logs
    /// it.
    /// </summary>
    public void onTestMsgOne(BaseEvent e)
    {
        SocketEvent se = e as SocketEvent;
        usercmd.MsgTestOne msg = se.GetData<usercmd.MsgTestOne>();

        usercmd.ReqTestOne req = new usercmd.ReqTestOne();
        req.Val = msg.Val;
        SocketManager.Send<usercmd.ReqTestOne>(CmdId.ReqTestOne, req);
        Debug.Log("recevive MsgTestOne value= " + msg.Val);
    }

    public void onTestMsgTwo(BaseEvent e)
    {
        SocketEvent se = e as SocketEvent;
        usercmd.MsgTestTwo msg = se.GetData<usercmd.MsgTestTwo>();

        usercmd.ReqTestTwo req = new usercmd.ReqTestTwo();
        req.Val = msg.Val;
        SocketManager.Send<usercmd.ReqTestTwo>(CmdId.ReqTestTwo, req);
        Debug.Log("recevive MsgTestTwo value= " + msg.Val);
    }

    private void OnError(BaseEvent e)
    {
        SocketEvent se = (e as SocketEvent);
        usercmd.RetErrorMsg errorMsg = se.GetData<usercmd.RetErrorMsg>();
        // Only three error codes are handled and any other RetCode is ignored; card and water
        // errors show a 1.5 second warning popup, while an invalid position is only logged.
        switch (errorMsg.RetCode)
        {
            case ErrorCode.NOCARD:
                PopManager.ShowSimpleItem("当前卡牌无法使用", POP_TYPE.warning, 1.5f);
                break;

            case ErrorCode.NOENOUGHWATER:
                PopManager.ShowSimpleItem("圣水不足", POP_TYPE.warning, 1.5f);
                break;

            case ErrorCode.INVALIDPOS:
                Debug.Log("当前位置不能摆放NPC");
                break;
        }


    }

    private void onSyncCardList(BaseEvent e)
    {
        SocketEvent se = e as SocketEvent;
        usercmd.MsgSyncFightHero msg = se.GetData<usercmd.MsgSyncFightHero>();

    }

    private void OnNpcAdd(BaseEvent e)
    {
        SocketEvent se = e as SocketEvent;
        usercmd.MsgAddCellObj msg = se.GetData<usercmd.MsgAddCellObj>();
        List<usercmd.MsgSceneObj> objs = msg.objs;
        if (DebugManager.isBattleNetLog)
        {
            Debug.Log("[BattleNet]Receive NpcAdd...." + objs.Count + "\n");
        }
        // Every scene object in the message goes to DebugManager.AddNpc in the order received.
        foreach (usercmd.MsgSceneObj obj in objs)
        {
            DebugManager.AddNpc(obj);
        }
    }

    private void onNpcMove(BaseEvent evt)
    {
        SocketEvent se = evt as SocketEvent;
        usercmd.MsgSceneObj msg = se.GetData<usercmd.MsgSceneObj>();
        // The moved object's data is handed straight to DebugManager; nothing is kept here.
        DebugManager.NpcMove(msg);

    }

    private void OnNpcAttack(BaseEvent evt)
    {
        SocketEvent se = evt as SocketEvent;
        usercmd.NpcAttack msg = se.GetData<usercmd.NpcAttack>();

        uint attackId = msg.Id;
        List<usercmd.NpcHpDec> hpDecList = msg.list;
        if (DebugManager.isBattleNetLog)
        {
            Debug.Log("[BattleNet] Attacker >>>>>>>>> :" + attackId);
        }

        // Only logging happens here: each hit's target id and HP loss are written when battle net
        // logging is on, and no state changes.
        foreach (usercmd.NpcHpDec hit in hpDecList)
        {
            uint targetId = hit.Id;
            int hpDec = hit.HpDec;
            if (DebugManager.isBattleNetLog)
            {
                Debug.Log("[BattleNet]      BeAttack =========:" + targetId + " dec hp:" + hpDec);
            }
        }
    }
}
