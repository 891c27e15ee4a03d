/// <summary>
/// Sent on the GlobalEventDispatcher when a tower has played its death effect.
/// </summary>
public class TowerEvent : BaseEvent
{
    public const string TOWER_DEAD = "towerDead";

    public Tower tower;
    public int teamID;

    public TowerEvent(string type, Tower tower, int teamID) : base(type, tower)
    {
        this.tower = tower;
        this.teamID = teamID;
    }
}
