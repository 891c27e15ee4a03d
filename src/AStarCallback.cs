/*
 * Notifies the nodes holding a unit that the unit's passable flag changed.
 */
public class AStarCallback
{
    public delegate void IsPassableChangeCallback();

    public event IsPassableChangeCallback OnIsPassableChange;

    public void InvokeIsPassableChange()
    {
        if (OnIsPassableChange != null)
        {
            OnIsPassableChange();
        }
    }
}
