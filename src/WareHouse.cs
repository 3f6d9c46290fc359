/*
 * Keeps at most capacity goods objects. Each goods collider that enters the trigger is queued, and
 * the oldest are destroyed once the count exceeds capacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WareHouse : MonoBehaviour
{
    [SerializeField]
    private int capacity = 7;
    private Queue<GameObject> goodsQueue;
    // Use this for initialization
    void Start()
    {
        goodsQueue = new Queue<GameObject>();
    }
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("Goods"))
        {
            goodsQueue.Enqueue(c.gameObject);
            // With a capacity of 7, the eighth arrival destroys the first one queued. An object
            // that enters twice is queued twice.
            while (goodsQueue.Count>capacity)
            {
                Destroy(goodsQueue.Dequeue());
            }
        }
    }
}
