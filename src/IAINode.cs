using System.Collections.Generic;

/// <summary>
/// A node of a unit's AI tree.
/// </summary>
public interface IAINode
{
    BaseAINode GetParent();

    List<BaseAINode> GetChildren();

    bool Update();

    EnumAIRunState GetRunState();

    bool Enter(object shareData = null);

    object Leave();

    void Sleep();

    void AddChild(BaseAINode node);

    void removeChild(BaseAINode node);
}
