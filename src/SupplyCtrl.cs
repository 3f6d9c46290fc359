/*
 * Runs a loading station for goods. When EventManager delivers "StopInStation", the load buttons
 * become clickable and, one second later, the turn-on button appears. Each load button spawns one
 * goods item at its matching port with a random rotation. Pressing turn-on ends loading, hides
 * that button, broadcasts "LoadGoodsFinish" and activates the next supply point if one is
 * assigned. Start must run before the event arrives, so that the listener is registered and the
 * buttons begin disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SupplyCtrl : MonoBehaviour, IEventHandler
{
    [Header("Goods")]
    [SerializeField]
    private Transform[] shippingPorts;
    [SerializeField]
    private GameObject[] goods;
    [Header("UI")]
    [SerializeField]
    private GameObject btnTurnOn;
    [SerializeField]
    private Button[] btnLoadGoodss;
    [SerializeField]
    private float shipRate = 0.5f;
    [SerializeField]
    private GameObject nextSupply;

    private bool isLoading = false;
    void Start()
    {
        EventManager.Instance.AddEventListener("StopInStation", this);
        btnTurnOn.SetActive(false);
        // Clearing the listeners first keeps the stop handler from being attached twice if Start
        // runs again.
        btnTurnOn.GetComponent<Button>().onClick.RemoveAllListeners();
        btnTurnOn.GetComponent<Button>().onClick.AddListener(() =>
        {
            StopLoad();
        });

        for (int i = 0; i < btnLoadGoodss.Length; i++)
        {
            btnLoadGoodss[i].interactable = false;
        }
    }
    private void LoadGoods()
    {
        Invoke("ShowBtnTurnOn", 1f);
        for (int i= 0; i < btnLoadGoodss.Length; i++)
        {
            btnLoadGoodss[i].interactable = true;
        }
    }

    private void ShowBtnTurnOn()
    {
        btnTurnOn.SetActive(true);
    }
    /// <summary>
    /// After a half-second delay, spawns one item at every port every half second until isLoading
    /// is cleared. goods is indexed alongside shippingPorts, so goods needs at least as many
    /// entries.
    /// </summary>
    private IEnumerator Load()
    {
        yield return new WaitForSeconds(0.5f);
        isLoading = true;
        while (isLoading)
        {
            yield return new WaitForSeconds(0.5f);
            for (int i = 0; i < shippingPorts.Length; i++)
            {
                Instantiate(goods[i], shippingPorts[i].position,
                           Quaternion.Euler(Vector3.forward * Random.Range(0f, 360f)));
            }
        }
    }
    public void LoadGoodsById(int id)
    {
        // Only the id is checked against shippingPorts, so goods[id] must also exist for every
        // valid port index.
        if (id < 0 || id >= shippingPorts.Length)
        {
            return;
        }
        AudioManager.instance.PlayFallFood();
        Instantiate(goods[id], shippingPorts[id].position,
                           Quaternion.Euler(Vector3.forward * Random.Range(0f, 360f)));
    }


    public void StopLoad()
    {
        isLoading = false;
        // Stopping by string name only affects a coroutine that was started with the same name.
        StopCoroutine("Load");
        btnTurnOn.SetActive(false);
        AudioManager.instance.PlaySelectHead();
        EventManager.Instance.DispatchEvent("LoadGoodsFinish", null);
        if (nextSupply)
        {
            nextSupply.SetActive(true);
        }
    }
    void IEventHandler.OnEvent(string type, object data)
    {
        switch (type)
        {
            case "StopInStation":
                {
                    LoadGoods();
                    break;
                }
            default:
                break;
        }
    }
}
