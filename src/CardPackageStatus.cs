/// <summary>
/// Where a card stands for the player: not owned, owned, or in the current group.
/// </summary>
public enum CardPackageStatus
{
    NOT_HAVE,
    IN_PACKAGE,
    IN_GROUP,
}
