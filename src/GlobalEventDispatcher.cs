/*
 * One dispatcher shared by the whole game (tower deaths, debug switches).
 */
using System;

/// <summary>
/// Each static call goes to one EventDispatcher, made when the type is first used, so a listener
/// added anywhere gets events dispatched from anywhere. Duplicate adds, removing an absent listener
/// and changes made during dispatch follow EventDispatcher's rules.
/// </summary>
public static class GlobalEventDispatcher
{
    private static EventDispatcher _dispatcher = new EventDispatcher();

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.RemoveEventListener(type, listener);
    }

    public static void DispatchEvent(BaseEvent evt)
    {
        _dispatcher.DispatchEvent(evt);
    }
}
