/*
 * Refreshes the coin label every 0.1 seconds while the object is active, so spending elsewhere,
 * such as in the unlock dialog, shows up without an explicit update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISelectTruck : MonoBehaviour
{
    [SerializeField]
    private UIDialogUnlock uiDialogUnlock;
    [SerializeField]
    private Text txtCoin;
    private void OnEnable()
    {
        StartCoroutine("UpdateCoin");
    }
    private IEnumerator UpdateCoin()
    {
        // Unity stops the coroutine when the object is disabled, and OnEnable starts a new one.
        while (gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.1f);
            txtCoin.text = PlayerData.instance.Coin.ToString();

        }
    }
}
