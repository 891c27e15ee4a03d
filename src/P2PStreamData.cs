/// <summary>
/// 可读写到P2P流的数据
/// </summary>
public interface P2PStreamData
{
    void Read(P2PReadStream stream);

    void Write(P2PWriteStream stream);
}
