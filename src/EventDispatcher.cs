/*
 * Listeners per event type. An equal listener added twice is kept once, removing an absent one
 * does nothing, and dispatch runs over a copy so listeners may add or remove listeners meanwhile.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher : IEventDispatcher
{
    private Dictionary<string, List<Action<BaseEvent>>> _listeners = new Dictionary<string, List<Action<BaseEvent>>>();

    public bool HasEventListener(string type)
    {
        List<Action<BaseEvent>> list;
        return _listeners.TryGetValue(type, out list) && list.Count > 0;
    }

    public void AddEventListener(string type, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (!_listeners.TryGetValue(type, out list))
        {
            list = new List<Action<BaseEvent>>();
            _listeners.Add(type, list);
        }
        if (!list.Contains(listener))
        {
            list.Add(listener);
        }
    }

    public void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (_listeners.TryGetValue(type, out list))
        {
            list.Remove(listener);
        }
    }

    public void RemoveAllEventListender()
    {
        _listeners.Clear();
    }

    public void DispatchEvent(BaseEvent evt)
    {
        List<Action<BaseEvent>> list;
        if (_listeners.TryGetValue(evt.Type, out list))
        {
            foreach (Action<BaseEvent> listener in list.ToArray())
            {
                listener(evt);
            }
        }
    }
}
