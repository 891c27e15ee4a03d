/*
 * Something standing on an AStarNode that decides whether the node can be walked through.
 */
public interface IAStarUnit
{
    bool isPassable { get; set; }

    void AddIsPassableChange(AStarCallback.IsPassableChangeCallback callback);

    void RemoveIsPassableChange(AStarCallback.IsPassableChangeCallback callback);
}
