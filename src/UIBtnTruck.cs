/*
 * A lobby head button: while locked, a click hands this button to the unlock dialog and opens it.
 * Otherwise the click saves headId as the chosen head, hides selectTruck and shows loadTruck.
 * UnlockTheHead stores 1 under 'Unlock' plus the id and hides the lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBtnTruck : MonoBehaviour
{
    [SerializeField]
    private int headId;
    [SerializeField]
    private bool isLocked;
    [SerializeField]
    private GameObject imgLock;
    [SerializeField]
    private UIDialogUnlock uiDialogUnlock;
    [SerializeField]
    private GameObject selectTruck;
    [SerializeField]
    private GameObject loadTruck;

    private void Start()
    {
        // Stays locked only if set so and not unlocked before; head 1 with Unlock1 stored as 1
        // starts open.
        isLocked = isLocked && PlayerPrefs.GetInt("Unlock" + headId, 0) == 0;
        imgLock.SetActive(isLocked);
        GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClick();
        });
    }
    private void OnClick()
    {
        if (isLocked)
        {
            uiDialogUnlock.uiBtnTruck = this;
            uiDialogUnlock.gameObject.SetActive(true);
            return;
        }
        PlayerData.instance.HeadId = headId;
        selectTruck.SetActive(false);
        loadTruck.SetActive(true);
    }
    public void UnlockTheHead()
    {
        PlayerPrefs.SetInt("Unlock" + headId, 1);
        isLocked = false;
        imgLock.SetActive(false);
    }
}
