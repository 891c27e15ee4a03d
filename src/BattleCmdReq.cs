/*
 * Sends the battle request that places an NPC on a grid cell, either from raw cell indexes or from
 * an NpcInfo whose born grid is first converted to server coordinates, and logs each send.
 */
using UnityEngine;

/// <summary>
/// 战斗相关服务器消息请求
/// </summary>
public class BattleCmdReq
{
    private static BattleCmdReq _instance;

    public static BattleCmdReq Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleCmdReq();
            }
            return _instance;
        }
    }



    public static void AddNpc(uint xIndex, uint yIndex, uint id)
    {
        usercmd.ReqAddNpc msg = new usercmd.ReqAddNpc();

        msg.CellX = xIndex;
        // The second index is sent as the server's Z cell coordinate.
        msg.CellZ = yIndex;
        msg.Templateid = id;
        SocketManager.Send<usercmd.ReqAddNpc>(CmdId.ReqAddNpc, msg);
        Debug.Log("[Battle Request]..Req Add Npc:" + msg.CellX + ":" + msg.CellZ + " " + msg.Templateid);
    }

    public static void AddNpc(NpcInfo info)
    {
        usercmd.ReqAddNpc msg = new usercmd.ReqAddNpc();
        Vector2 pos = new Vector2(info.bornGridX, info.bornGridY);
        // SwitchServerGridPos maps the local born grid position to the server's grid; the uint
        // casts below drop any fractional part.
        Vector2 serverPos = TeamModel.Instance.SwitchServerGridPos(pos);
        msg.CellX = (uint)serverPos.x;
        msg.CellZ = (uint)serverPos.y;
        msg.Templateid = info.id;

        SocketManager.Send<usercmd.ReqAddNpc>(CmdId.ReqAddNpc, msg);
        Debug.Log("[BattleNet]Add Npc :Born:" + info.bornGridX + ":" + info.bornGridY + " --> " + msg.CellX + "_" + msg.CellZ + " id:" + msg.Templateid);
    }
}
