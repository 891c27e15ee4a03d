/// <summary>
/// Stage kinds: the UI stage, a battle, and an online battle.
/// </summary>
public enum EnumStageType
{
    UI,
    BATTLE,
    ONLINE_BATTLE
}
