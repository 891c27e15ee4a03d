/// <summary>
/// Screen side of a team: UP is the upper (enemy) side, DOWN the local side. The value is the
/// suffix of the score prefabs (Score0 / UITeamScoreAdd0 are UP).
/// </summary>
public enum EnumTeamLocale
{
    UP = 0,
    DOWN = 1,
}
