/*
 * Contract for listeners keyed by an event type string, each called with the dispatched BaseEvent;
 * EventDispatcher implements it.
 */
using System;

public interface IEventDispatcher
{
    bool HasEventListener(string type);
    void AddEventListener(string type, Action<BaseEvent> listener);
    void RemoveEventListener(string type, Action<BaseEvent> listener);
    void RemoveAllEventListender();
    void DispatchEvent(BaseEvent evt);
}
