/*
 * Tracks whether a grid cell can be walked through. Subscribers added through AddIsPassableChange
 * are notified by AStarCallback only when the flag actually changes. The flag starts false.
 */
using UnityEngine;

public class AStarUnit : IAStarUnit
{
    private AStarCallback aStarCallback = new AStarCallback();
    private bool _isPassable;

    public AStarUnit()
    {

    }

    public void AddIsPassableChange(AStarCallback.IsPassableChangeCallback callback)
    {
        aStarCallback.OnIsPassableChange += callback;
    }

    public void RemoveIsPassableChange(AStarCallback.IsPassableChangeCallback callback)
    {
        aStarCallback.OnIsPassableChange -= callback;
    }

    public bool isPassable
    {
        get
        {
            return _isPassable;
        }
        set
        {
            // Assigning the value the flag already holds raises no notification, so listeners only
            // react to real changes.
            if (_isPassable != value)
            {
                _isPassable = value;
                aStarCallback.InvokeIsPassableChange();
            }
        }
    }

}
