/*
 * Dispatches string-named events: handlers registered under a type are called in registration
 * order with the dispatched data, and a type nobody registered reaches no one.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public static EventManager Instance = null;
    private Dictionary<string, List<IEventHandler>> listeners = new Dictionary<string, List<IEventHandler>>();

    private void Awake()
    {
        Instance = this;
    }
    public void AddEventListener(string type, IEventHandler handler)
    {
        // The list is made only on first registration, and a handler registered twice runs twice.
        listeners.TryAdd(type, new List<IEventHandler>());
        listeners[type].Add(handler);
    }
    public void DispatchEvent(string type, object data)
    {
        foreach (IEventHandler handler in listeners.GetValueOrDefault(type, new List<IEventHandler>()))
        {
            handler.OnEvent(type, data);
        }
    }
}
