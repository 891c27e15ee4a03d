/// <summary>
/// 语音包信息
/// </summary>
public class P2PMicInfo : P2PStreamData
{
    public ulong PlayerID;

    public int Index;

    public int Offset;

    public byte[] Datas;

    /// <summary>
    /// Neither Read nor Write carries UpdateTime.
    /// </summary>
    public float UpdateTime;

    public P2PMicInfo() { }

    public P2PMicInfo(ulong playerID, int index, int offset, byte[] datas)
    {
        PlayerID = playerID;
        Index = index;
        Offset = offset;
        Datas = datas;
    }

    /// <summary>
    /// Fields are read in the same order Write writes them: an 8-byte PlayerID, a 4-byte Index and
    /// Offset, then Datas with its own length prefix. Changing one order without the other breaks
    /// the packet.
    /// </summary>
    void P2PStreamData.Read(P2PReadStream stream)
    {
        PlayerID = stream.ReadULong();
        Index = stream.ReadInt();
        Offset = stream.ReadInt();
        Datas = stream.ReadBytes();
    }

    void P2PStreamData.Write(P2PWriteStream stream)
    {
        stream.WriteULong(PlayerID);
        stream.WriteInt(Index);
        stream.WriteInt(Offset);
        stream.WriteBytes(Datas);
    }
}
