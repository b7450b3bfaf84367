/*
 * Process-wide listener registry keyed by event type string: AddEventListener chains listeners
 * into one multicast delegate, and TriggerEvent calls them in the order they were added.
 */
using System;
using System.Collections.Generic;

public static class ADEvents
{
    public const string MENU_INPUT = "MENU_INPUT";
}

/// <summary>
/// 一个事件：类型和它带的对象。
/// </summary>
public class ADEvent
{
    public string type;
    public List<UnityEngine.Object> gos = new List<UnityEngine.Object>();

    public ADEvent(string type)
    {
        this.type = type;
    }
}

/// <summary>
/// 全局事件：按类型登记的监听都会收到该类型的事件。
/// </summary>
public static class EventDispatcher
{
    private static readonly Dictionary<string, Action<ADEvent>> s_listeners = new Dictionary<string, Action<ADEvent>>();

    public static void AddEventListener(string type, Action<ADEvent> listener)
    {
        s_listeners.TryGetValue(type, out Action<ADEvent> listeners);
        // Null plus a listener is that listener, so the first registration needs no special case;
        // a listener added twice runs twice.
        s_listeners[type] = listeners + listener;
    }

    public static void TriggerEvent(string type, ADEvent e)
    {
        // Listeners are chosen by the type argument, not by e.type; a type with no listeners does
        // nothing.
        if (s_listeners.TryGetValue(type, out Action<ADEvent> listeners) && listeners != null)
            listeners(e);
    }
}
