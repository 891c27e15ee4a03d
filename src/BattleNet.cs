/*
 * A lazily created singleton plus static helpers that build a ReqAddNpc and send it as C2S_ADD_NPC
 * through SocketManager. Both overloads fill the same fields, and the grid Y index goes into
 * CellZ. The helpers are static, so they do not need Instance.
 */
using usercmd;

/// <summary>
/// 所有战斗相关的服务器传输数据
/// </summary>
public class BattleNet
{
    private static BattleNet _instance;

    public static BattleNet Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleNet();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 放置一个NPC到地图上已验证过可以放置的格子上
    /// </summary>
    /// <param name="xIndex">X</param>
    /// <param name="yIndex">Y</param>
    /// <param name="id">资源ID</param>
    public static void AddNpc(uint xIndex, uint yIndex, uint id)
    {
        ReqAddNpc req = new ReqAddNpc();
        req.CellX = xIndex;
        req.CellZ = yIndex;
        req.Templateid = id;

        SocketManager.Send<ReqAddNpc>((int)CMD.C2S_ADD_NPC, req);
    }


    /// <summary>
    /// 放置一个NPC到地图上已验证过可以放置的格子上
    /// </summary>
    /// <param name="info">NPC信息</param>
    public static void AddNpc(NpcInfo info)
    {
        ReqAddNpc req = new ReqAddNpc();
        // Unchecked int-to-uint casts, so a negative grid index wraps to a large unsigned value.
        req.CellX = (uint)info.bornGridX;
        req.CellZ = (uint)info.bornGridY;
        req.Templateid = info.id;

        SocketManager.Send<ReqAddNpc>((int)CMD.C2S_ADD_NPC, req);
    }
}
