using System;
using System.Collections.Generic;

/// <summary>
/// Tells its listeners which key changed; listeners run in the order they were added.
/// </summary>
public class EventBroadcaster<TEventKey>
{
    private readonly List<Action<TEventKey>> listeners = new List<Action<TEventKey>>();

    public void AddListener(Action<TEventKey> i_listener)
    {
        listeners.Add(i_listener);
    }

    public void RemoveListener(Action<TEventKey> i_listener)
    {
        listeners.Remove(i_listener);
    }

    public void Broadcast(TEventKey i_key)
    {
        foreach (Action<TEventKey> listener in listeners.ToArray())
        {
            listener(i_key);
        }
    }
}
