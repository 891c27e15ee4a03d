/// <summary>
/// P2P语音协议
/// </summary>
public class P2PWorkManager
{
    /// <summary>
    /// Protocol ids; 0 means "not set" in P2PWriteStream, so they start at 1.
    /// </summary>
    public enum Protocal : byte
    {
        mic_task = 1,
        show_audio_log = 2,
        show_audio_ep_log = 3,
        show_mc_address = 4,
        show_mic_voice = 5,//声音大小
    }
}
