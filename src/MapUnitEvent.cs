/*
 * Event class for map units; its one constant names the grid-change event.
 */
using UnityEngine;

public class MapUnitEvent : BaseEvent
{
	public static string GIRD_CHANGE = "GridChange";

	public MapUnitEvent(string type, object eventObj = null)
		: base(type, eventObj)
	{
	}
}
