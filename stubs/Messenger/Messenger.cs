// Stand-in for the project's Messenger (the event messenger MessengerMode belongs to): a small working replacement
// written for this project. Listeners are kept per message name; Broadcast calls them in the order they were added.
using System;
using System.Collections.Generic;

public static class Messenger<T>
{
    static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

    public static void AddListener(string eventType, Action<T> handler) { MessengerTable.Add(listeners, eventType, handler); }
    public static void AddListener<TReturn>(string eventType, Func<T, TReturn> handler) { MessengerTable.Add(listeners, eventType, handler); }
    public static void RemoveListener(string eventType, Action<T> handler) { MessengerTable.Remove(listeners, eventType, handler); }

    public static void Broadcast(string eventType, T arg1)
    {
        foreach (Delegate d in MessengerTable.Get(listeners, eventType))
        {
            Action<T> action = d as Action<T>;
            if (action != null) action(arg1);
        }
    }

    public static void Broadcast<TReturn>(string eventType, T arg1, Action<TReturn> callback)
    {
        foreach (Delegate d in MessengerTable.Get(listeners, eventType))
        {
            Func<T, TReturn> func = d as Func<T, TReturn>;
            if (func != null)
            {
                TReturn result = func(arg1);
                if (callback != null) callback(result);
            }
        }
    }
}

public static class Messenger<T, U, V>
{
    static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

    public static void AddListener(string eventType, Action<T, U, V> handler) { MessengerTable.Add(listeners, eventType, handler); }
    public static void AddListener<TReturn>(string eventType, Func<T, U, V, TReturn> handler) { MessengerTable.Add(listeners, eventType, handler); }
    public static void RemoveListener(string eventType, Action<T, U, V> handler) { MessengerTable.Remove(listeners, eventType, handler); }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3)
    {
        foreach (Delegate d in MessengerTable.Get(listeners, eventType))
        {
            Action<T, U, V> action = d as Action<T, U, V>;
            if (action != null) action(arg1, arg2, arg3);
        }
    }

    public static void Broadcast<TReturn>(string eventType, T arg1, U arg2, V arg3, Action<TReturn> callback)
    {
        foreach (Delegate d in MessengerTable.Get(listeners, eventType))
        {
            Func<T, U, V, TReturn> func = d as Func<T, U, V, TReturn>;
            if (func != null)
            {
                TReturn result = func(arg1, arg2, arg3);
                if (callback != null) callback(result);
            }
        }
    }
}

static class MessengerTable
{
    public static void Add(Dictionary<string, List<Delegate>> table, string eventType, Delegate handler)
    {
        List<Delegate> list;
        if (!table.TryGetValue(eventType, out list)) table[eventType] = list = new List<Delegate>();
        list.Add(handler);
    }

    public static void Remove(Dictionary<string, List<Delegate>> table, string eventType, Delegate handler)
    {
        List<Delegate> list;
        if (table.TryGetValue(eventType, out list)) list.Remove(handler);
    }

    // a copy, so a listener may add or remove listeners while the message is going round
    public static Delegate[] Get(Dictionary<string, List<Delegate>> table, string eventType)
    {
        List<Delegate> list;
        // An unknown message name simply gives no listeners here, while the Messenger in
        // REQUIRE_LISTENER mode throws on such a broadcast.
        return table.TryGetValue(eventType, out list) ? list.ToArray() : new Delegate[0];
    }
}
