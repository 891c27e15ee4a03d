/// <summary>
/// Event type for grid interactions, with GRID_CLICK as its only named type.
/// </summary>
public class GridEvent : BaseEvent
{
    public const string GRID_CLICK = "GridClick";
    public GridEvent(string type, object eventObj = null)
        : base(type, eventObj)
    {

    }
}
