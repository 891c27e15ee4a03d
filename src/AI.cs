/*
 * Runs a list of root behaviour nodes on each Update. The first node already executing gets
 * updated; if it returns true it blocks every later node until the next call. If it returns false
 * it is left and checking moves on. A node that is not executing is offered Enter, and the first
 * one to accept ends the pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class AI
{
    public const int FRAME_RATE = 5;

    protected object _data;

    List<BaseAINode> _children;

    /// <summary>
    /// Set only in the executing branch. A node that has just been entered is recorded here on a
    /// later pass, once its state reads Excuting.
    /// </summary>
    BaseAINode _runningNode;

    float _timePerframe;
    float _currTime;

    /// <summary>
    /// AI.
    /// </summary>
    /// <param name="data">Data.</param>
    public AI(object data)
    {
        _data = data;
        _children = new List<BaseAINode>();
        _timePerframe = 0;
        _currTime = 0;
    }

    /// <summary>
    /// Adds the child.
    /// </summary>
    /// <param name="node">Node.</param>
    public void AddChild(BaseAINode node)
    {
        _children.Add(node);
    }

    /// <summary>
    /// Removes the child.
    /// </summary>
    /// <param name="node">Node.</param>
    public void RemoveChild(BaseAINode node)
    {
        _children.Remove(node);
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public void Update()
    {
        _currTime += Time.time;
        if (_currTime < _timePerframe)
        {
            return;
        }
        _currTime = 0f;

        // List order is priority: earlier children are checked first, and a running child that
        // keeps returning true starves all later ones.
        foreach (BaseAINode node in _children)
        {
            if (node.GetRunState() == EnumAIRunState.Excuting)
            {
                if (!node.Update())//如果正在执行不阻碍，就会立马停掉
                {
                    // After Leave the loop continues, so a later node can be entered in the same
                    // call.
                    node.Leave();
                    _runningNode = null;
                }
                else
                {
                    _runningNode = node;
                    break;//阻碍了，等待下一帧
                }
            }
            else
            {
                // Any state other than Excuting, Over included, lands here, so a finished node is
                // offered Enter again.
                if (node.Enter()) //如果成功就停止检查
                {
                    //先把老的离开
                    if (_runningNode != null && _runningNode != node)
                    {
                        _runningNode.Leave();
                    }
                    break;
                }
                //检查下一个分支
            }
        }
    }

}
