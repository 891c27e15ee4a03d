using UnityEngine;

/// <summary>
/// Enters and updates every child and succeeds only if all of them do.
/// </summary>
public class BaseAIParallelNode : BaseAINode
{
    public BaseAIParallelNode() : base()
    {
    }

    public override bool Enter(object shareData = null)
    {
        bool success = true;
        foreach (BaseAINode node in _children)
        {
            // The && short-circuits, so after the first failure the remaining children are not
            // entered at all.
            success = success && node.Enter(shareData);
        }
        return success && base.Enter(shareData);
    }

    public override bool Update()
    {
        bool success = true;
        foreach (BaseAINode node in _children)
        {
            // Likewise, children after the first failing Update are skipped for this tick.
            success = success && node.Update();
        }
        return success;
    }
}
