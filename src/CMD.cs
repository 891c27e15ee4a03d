/// <summary>
/// Client to server command numbers sent by BattleNet.
/// </summary>
public enum CMD
{
    C2S_ADD_NPC = (int)usercmd.MsgType.NpcAdd,
}
