/*
 * A BaseAction that runs queued child actions one after another. Start dequeues the first child,
 * Init gives it the shared data, and Update moves to the next child when the current one reports
 * Complete. After the last child the sequence marks itself Complete. Children leave the queue as
 * they run, so a finished sequence is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 动作
/// </summary>
public class ActionSequence : BaseAction
{
    Queue<BaseAction> _sequence;

    BaseAction _currentAction;

    public ActionSequence(NPC npc)
        : base(npc)
    {
        _sequence = new Queue<BaseAction>();
    }

    public void AddAction(BaseAction action)
    {
        _sequence.Enqueue(action);
    }

    public override int GetPriority()
    {
        return 0;
    }

    public override void Update()
    {
        if (_currentAction == null)
        {
            return;
        }
        // The child updates before its state is checked, so its completion is seen in the same
        // frame and the next child starts at once.
        _currentAction.Update();

        if (_currentAction.GetState() == EnumActionState.Complete)
        {
            if (_sequence.Count > 0)
            {
                // A completed child that is replaced here gets no Stop call. Only the last child
                // is stopped, in the else branch.
                _currentAction = _sequence.Dequeue();
                _currentAction.Init(_data);
                _currentAction.Start();
            }
            else
            {
                _currentAction.Stop();
                _currentAction = null;
                _state = EnumActionState.Complete;
            }
        }
    }

    public override void FixedUpdate()
    {
        if (_currentAction != null)
        {
            _currentAction.FixedUpdate();
        }
    }

    public override void Start()
    {
        // With an empty queue, base.Start is skipped, so the state stays as it was and Update has
        // no current action to run.
        if (_sequence.Count == 0)
        {
            return;
        }
        base.Start();
        _currentAction = _sequence.Dequeue();
        _currentAction.Init(_data);
        _currentAction.Start();
    }

    public override void Stop()
    {
        if (_currentAction != null)
        {
            _currentAction.Stop();
        }
        _currentAction = null;
        base.Stop();
    }

    public override void Init(object data = null)
    {
        base.Init(data);
        // Only actions still queued receive data here. Each one is initialised again with _data
        // when it is dequeued.
        foreach (BaseAction action in _sequence)
        {
            action.Init(data);
        }
    }

}
