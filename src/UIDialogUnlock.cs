/*
 * Dialog that unlocks a truck head in one of two ways: by paying 30 coins, or through the free
 * option, which calls the SDK's video. Both paths tell the UIBtnTruck to unlock and then close the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialogUnlock : MonoBehaviour
{
    [SerializeField]
    private Button btnByCoin;
    [SerializeField]
    private Button btnByFree;
    /// <summary>
    /// Must be assigned by the caller before the dialog is used, because both unlock paths
    /// dereference it.
    /// </summary>
    [HideInInspector]
    public UIBtnTruck uiBtnTruck;
    private void Start()
    {
        btnByCoin.onClick.AddListener(() =>
        {
            UnlockByCoin();
        });
        btnByFree.onClick.AddListener(() =>
        {
            UnlockByFree();
        });


    }
    private void OnEnable()
    {
        // Checked on every activation, so the coin button is clickable only while the balance
        // covers the 30-coin cost.
        if (PlayerData.instance.Coin < 30)
        {
            btnByCoin.interactable = false;
        }
        else
        {
            btnByCoin.interactable = true;
        }
    }
    private void UnlockByCoin()
    {
        PlayerData.instance.Coin -= 30;
        uiBtnTruck.UnlockTheHead();
        this.gameObject.SetActive(false);
    }

    private void UnlockByFree()
    {
        SDK_Manager.instance.ShowVideoStatic();
        uiBtnTruck.UnlockTheHead();
        this.gameObject.SetActive(false);
    }
}
