/*
 * Abstract action holding its NPC, its init data and a state. Start sets Excuting; Stop resets to
 * Idle and removes every event listener. GetPriority and Pause throw NotImplementedException
 * unless overridden.
 */
using UnityEngine;


public abstract class BaseAction : EventDispatcher, IAction
{
    protected NPC _npc;
    protected object _data;
    protected EnumActionState _state;
    public BaseAction(NPC npc)
    {
        _npc = npc;
        _state = EnumActionState.Idle;
    }

    #region IBaseAction implementation

    public virtual void Start()
    {
        _state = EnumActionState.Excuting;
    }

    public virtual int GetPriority()
    {
        throw new System.NotImplementedException();
    }

    public virtual void Init(object data = null)
    {
        _data = data;
    }

    public EnumActionState GetState()
    {
        return _state;
    }

    public virtual void Pause()
    {
        throw new System.NotImplementedException();
    }

    public virtual void Stop()
    {
        _state = EnumActionState.Idle;
        // Listeners added while the action ran do not survive Stop, so a restarted action must
        // register them again.
        RemoveAllEventListender();
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {

    }
    #endregion
}
