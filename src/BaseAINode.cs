using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Idle nodes may be entered, Excuting nodes are updated, and Over nodes are waiting for their
/// owner to call Leave.
/// </summary>
public enum EnumAIRunState
{
    Idle,       //空闲，可以运行,失败之后再次进入Idle
    Excuting,   //运行中，执行Update
    Over,       //运行结束，需要Leave
}

/// <summary>
/// Base tree node: Enter stores the shared data and marks the node running, Leave marks it Idle and
/// hands that data back.
/// </summary>
public abstract class BaseAINode : IAINode
{
    protected bool isSleep;
    /// <summary>
    /// //似有数据
    /// </summary>
    protected List<BaseAINode> _children;

    /// <summary>
    /// 父节点
    /// </summary>
    protected BaseAINode _parent;

    /// <summary>
    /// 运行状态
    /// </summary>
    protected EnumAIRunState _state;

    private object _shareData;

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseAINode"/> class.
    /// </summary>
    public BaseAINode()
    {
        _children = new List<BaseAINode>();
    }

    #region IAINode implementation

    /// <summary>
    /// Gets the parent.
    /// </summary>
    /// <returns>The parent.</returns>
    public BaseAINode GetParent()
    {
        return _parent;
    }

    /// <summary>
    /// Gets the children.
    /// </summary>
    /// <returns>The children.</returns>
    public List<BaseAINode> GetChildren()
    {
        return _children;
    }

    /// <summary>
    /// Returns false when the node fails; callers then Leave it or fail in turn.
    /// </summary>
    public abstract bool Update();

    /// <summary>
    /// Gets the state of the run.
    /// </summary>
    /// <returns>The run state.</returns>
    public EnumAIRunState GetRunState()
    {
        return _state;
    }

    /// <summary>
    /// Enter this instance.
    /// </summary>
    public virtual bool Enter(object shareData = null)
    {
        _shareData = shareData;
        _state = EnumAIRunState.Excuting;
        return true;
    }

    /// <summary>
    /// Leave this instance.
    /// </summary>
    public virtual object Leave()
    {
        _state = EnumAIRunState.Idle;
        return _shareData;
    }

    /// <summary>
    /// Sleep this instance.
    /// </summary>
    public virtual void Sleep()
    {

    }

    /// <summary>
    /// Adds the child.
    /// </summary>
    /// <param name="node">Node.</param>
    public virtual void AddChild(BaseAINode node)
    {
        // Duplicates are ignored, so a node appears at most once among the children.
        if (!_children.Contains(node))
        {
            _children.Add(node);
        }
    }

    /// <summary>
    /// removeChild the specified node.
    /// </summary>
    /// <param name="node">Node.</param>
    public virtual void removeChild(BaseAINode node)
    {
        if (_children.Contains(node))
        {
            _children.Remove(node);
        }
    }

    public object ShareData
    { get { return _shareData; } }

    #endregion
}
