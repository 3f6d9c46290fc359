/*
 * Contract for receiving a named event with an untyped payload from the event dispatcher.
 */
using UnityEngine;

public interface IEventHandler
{
    void OnEvent(string type, object data);
}
