/*
 * Keeps one combined delegate per int event id; AddListener and RemoveListener rebuild it, and
 * Broadcast calls it at once on the caller's thread.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Int-keyed events with parameterless listeners.
/// </summary>
public static class Messenger
{
    private static readonly Dictionary<int, Action> s_Listeners = new Dictionary<int, Action>();

    public static void AddListener(int eventType, Action handler)
    {
        // A missing id leaves current null, and null plus the handler is just the handler.
        s_Listeners.TryGetValue(eventType, out Action current);
        s_Listeners[eventType] = current + handler;
    }

    public static void RemoveListener(int eventType, Action handler)
    {
        if (s_Listeners.TryGetValue(eventType, out Action current))
            s_Listeners[eventType] = current - handler;
    }

    public static void Broadcast(int eventType)
    {
        // Removing every handler leaves null stored.
        if (s_Listeners.TryGetValue(eventType, out Action handlers) && handlers != null)
            handlers();
    }
}
