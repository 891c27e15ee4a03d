using UnityEngine;

/// <summary>
/// Makes the graphic it sits on ignore the pointer: the placement preview never blocks the map, and
/// the greyed mic button cannot be pressed until the component is destroyed.
/// </summary>
public class UIFocus : MonoBehaviour, ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }
}
