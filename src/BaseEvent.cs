/*
 * Plain event object: the type string listeners are keyed by, and an optional payload.
 */

public class BaseEvent
{
    public const string COMPLETE = "complete";
    public const string UPDATE = "update";
    public const string DEBUG = "debug";

    public string Type { get; private set; }
    public object EventObj { get; private set; }

    public BaseEvent(string type, object eventObj = null)
    {
        Type = type;
        EventObj = eventObj;
    }
}
