/// <summary>
/// Event type for the countdown's per-second and finished notifications.
/// </summary>
public class TimeEvent : BaseEvent
{
	public const string ON_TIMER = "onTimer";
	public const string TIMER_OVER = "timerOver";
	
	public TimeEvent(string type, object eventObj = null) : base(type, eventObj)
	{

	}

}
