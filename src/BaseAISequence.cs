/*
 * Runs its children strictly in order. Enter enters only the first child. Update drives the
 * current child, and when that child reaches Over, the data returned by its Leave is passed into
 * the next child's Enter. If a child's Update or the next child's Enter fails, the whole sequence
 * leaves and returns false. After the last child the sequence's own state becomes Over.
 */
using UnityEngine;


public class BaseAISequence : BaseAINode
{
    /// <summary>
    /// 序列节点
    /// </summary>
    protected BaseAINode _runningNode;

    /// <summary>
    /// 序列号
    /// </summary>
    protected int _runningNodeIndex;

    public BaseAISequence() : base()
    {
    }

    /// <summary>
    /// Enter the specified shareData.
    /// </summary>
    /// <param name="shareData">Share data.</param>
    public override bool Enter(object shareData = null)
    {
        // An empty sequence refuses to enter and keeps its state.
        if (_children.Count == 0)
        {
            return false;
        }

        _runningNodeIndex = 0;
        _runningNode = _children[_runningNodeIndex];//进入第一条序列

        // If the first child refuses, base.Enter is skipped and the sequence keeps its previous
        // state, although _runningNode already points at the refused child.
        return _runningNode.Enter(shareData) && base.Enter(shareData);//_state = EnumAIRunState.Excuting
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public override bool Update()
    {
        if (_state == EnumAIRunState.Idle)
        {
            return false;//还在Idle不可用
        }

        // A finished sequence keeps reporting success until something calls Leave.
        if (_state == EnumAIRunState.Over)
        {
            return true;
        }

        if (_runningNode == null)
        {
            return true;
        }

        //运行中执行Update
        if (_runningNode.GetRunState() == EnumAIRunState.Excuting)
        {
            if (!_runningNode.Update())
            {
                Leave();
                return false;
            }   
        }

        //如果结束，进入合法的序列
        if (_runningNode.GetRunState() == EnumAIRunState.Over)
        {
            object shareData = _runningNode.Leave();
            // The last index is Count - 1. With 3 children, a node at index 2 ends the sequence,
            // because 2 < 2 is false.
            if (_runningNodeIndex < _children.Count - 1)   //BaseAISequence,依序进入
            {
                BaseAINode node = _children[_runningNodeIndex + 1];
                if (node.Enter(shareData))      //进入该对象，并获取该对象的Run状态
                {
                    _runningNodeIndex++;
                    _runningNode = node;
                }
                else
                {
                    // Leave resets the sequence to Idle and leaves the current child, so the
                    // refused node is never marked as running.
                    Leave();
                    return false;
                }
            }
            else
            {
                _runningNode = null;        
                _runningNodeIndex = 0;
                _state = EnumAIRunState.Over;
            }
        }
        return true;
    }

    /// <summary>
    /// Leave this instance.
    /// </summary>
    public override object Leave()
    {
        if (_runningNode != null)
        {
            _runningNode.Leave();
            _runningNode = null;
        }
        return base.Leave();
    }
}
