/*
 * When a Truck-tagged collider enters, calls TruckManager's StopTrain and dispatches
 * StopInStation. Once it has registered in Start, every LoadGoodsFinish event makes it call
 * TurnOn, whatever data the event carries.
 */
using UnityEngine;

public class Station : MonoBehaviour, IEventHandler
{
    void Start()
    {
        EventManager.Instance.AddEventListener("LoadGoodsFinish", this);
    }
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("Truck"))
        {
            TruckManager.instance.StopTrain();
            EventManager.Instance.DispatchEvent("StopInStation", null);
        }
    }
    void IEventHandler.OnEvent(string type, object data)
    {
        TruckManager.instance.TurnOn();
    }
}
