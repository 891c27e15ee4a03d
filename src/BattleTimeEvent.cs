/// <summary>
/// Battle clock events sent by BattleTimeController.
/// </summary>
public class BattleTimeEvent : BaseEvent
{
    public const string DOUBLE_WATER = "doubleWater";
    public const string ADDITIONAL_TIME = "additionalTime";
    public const string TIME_OVER = "timeOver";

    public BattleTimeEvent(string type, object eventObj = null) : base(type, eventObj)
    {

    }
}
