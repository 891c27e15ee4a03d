/*
 * Selector node. Enter tries the children in order and keeps the first one that accepts. Update
 * and Leave are passed on to that chosen child.
 */
using UnityEngine;

/// <summary>
/// 并列选择并执行，
/// 失败则退栈
/// </summary>
public class BaseAISelector : BaseAINode
{
    protected BaseAINode _selectedNode;

    public BaseAISelector() : base()
    {
    }

    public override bool Enter(object shareData = null)
    {
        //循环选择子节点，调用它的Enter
        foreach (BaseAINode node in _children)
        {
            //如果承认
            if (node.Enter(shareData))
            {
                _selectedNode = node;
                // Later children are never tried once one accepts.
                return base.Enter(shareData);
            }
        }
        // When no child accepts, neither _state nor _selectedNode is changed.
        return false;
    }

    public override bool Update()
    {
        if (_selectedNode != null)
        {
            return _selectedNode.Update();
        }
        return false;
    }

    public override object Leave()
    {
        if (_selectedNode != null)
        {
            _selectedNode.Leave();
        }
        return base.Leave();
    }
}
