/*
 * When a Truck-tagged collider enters, calls TruckManager's StopTrain and then UIManager's
 * ShowComplete.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("Truck"))
        {
            TruckManager.instance.StopTrain();
            UIManager.instance.ShowComplete();
        }
    }
}
