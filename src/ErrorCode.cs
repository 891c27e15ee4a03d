/// <summary>
/// RetCode values of the game server's RetErrorMsg.
/// </summary>
public static class ErrorCode
{
    public const uint NOCARD = 1;
    public const uint NOENOUGHWATER = 2;
    public const uint INVALIDPOS = 3;
}
