/// <summary>
/// State of an action: Idle until started, Excuting while it runs, Complete when done.
/// </summary>
public enum EnumActionState
{
    Idle,
    Excuting,
    Complete,
}
