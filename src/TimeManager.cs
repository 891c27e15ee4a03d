/// <summary>
/// 时间管理器: MainEntry sets it up at boot; nothing reads time through it yet.
/// </summary>
public static class TimeManager
{
    public static void Setup()
    {
    }
}
