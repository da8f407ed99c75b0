// Stand-in for the Messenger event hub the scripts use (the usual C# messenger for Unity): named
// events with 0, 1 or 2 typed arguments. A broadcast reaches every listener of that name whose
// signature matches; listeners of the same name with another signature are skipped.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);

public static class Messenger
{
    static readonly Dictionary<string, List<Delegate>> eventTable = new Dictionary<string, List<Delegate>>();

    static Messenger()
    {
        // A reset of the engine starts from no listeners, as a fresh program would.
        UnityEngine.Engine.Resetting += Cleanup;
    }

    public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }

    public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType)
    {
        foreach (Delegate d in Listeners(eventType))
            if (d is Callback c) c();
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        foreach (Delegate d in Listeners(eventType))
            if (d is Callback<T> c) c(arg1);
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        foreach (Delegate d in Listeners(eventType))
            if (d is Callback<T, U> c) c(arg1, arg2);
    }

    /// <summary>Forgets every listener.</summary>
    public static void Cleanup()
    {
        eventTable.Clear();
    }

    static void Add(string eventType, Delegate handler)
    {
        if (eventType == null || handler == null) return;
        if (!eventTable.TryGetValue(eventType, out List<Delegate> list))
            eventTable[eventType] = list = new List<Delegate>();
        list.Add(handler);
    }

    static void Remove(string eventType, Delegate handler)
    {
        if (eventType == null || handler == null) return;
        if (eventTable.TryGetValue(eventType, out List<Delegate> list))
        {
            int i = list.LastIndexOf(handler);
            if (i >= 0) list.RemoveAt(i);
            if (list.Count == 0) eventTable.Remove(eventType);
        }
    }

    // A copy, so listeners may add or remove listeners during a broadcast.
    static Delegate[] Listeners(string eventType)
    {
        if (eventType != null && eventTable.TryGetValue(eventType, out List<Delegate> list)) return list.ToArray();
        return Array.Empty<Delegate>();
    }
}
