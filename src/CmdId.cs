using usercmd;

/// <summary>
/// Game server command ids used by the battle, as MsgType values: a listener added under a CmdId
/// is removed under the MsgType it stands for. Below 110 a request and its reply share one code.
/// </summary>
public static class CmdId
{
    public const MsgType Error = MsgType.ErrorMsg;
    public const MsgType MsgTestOne = MsgType.TestMsgOne;
    public const MsgType ReqTestOne = MsgType.TestMsgOne;
    public const MsgType MsgTestTwo = MsgType.TestMsgTwo;
    public const MsgType ReqTestTwo = MsgType.TestMsgTwo;
    public const MsgType ReqAddNpc = MsgType.NpcAdd;
    public const MsgType UpdateWater = MsgType.UpdateWater;
    public const MsgType RetSyncFightHero = MsgType.RetSyncFightHero;
    public const MsgType RetDoubleWater = MsgType.BeginDoubleWater;
    public const MsgType RetSuddenlyDie = MsgType.SuddenlyDie;
    public const MsgType RetRoomTime = MsgType.SyncRoomTime;
    public const MsgType RetEnd = MsgType.EndRoom;
}
