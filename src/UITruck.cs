/*
 * Tracks how far the truck in the UI has been assembled. Every wheel and the body must be placed
 * before the game scene loads. Each placement makes the part's image opaque, turns off its
 * raycasts, plays a short effect and a sound, and increments the count. When the count reaches the
 * total, the Game scene loads one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UITruck : MonoBehaviour
{
    [SerializeField]
    private Image[] imgWheels;
    [SerializeField]
    private Image imgBody;

    private int partCount;
    private int curPartCount;
    private void Start()
    {
        // Wheels plus one body; for example, three wheels give a partCount of 4, so the fourth
        // placement triggers the scene change.
        partCount = imgWheels.Length + 1;
        curPartCount = 0;
    }
    public void LoadWheelPart(int id)
    {
        if (id < 0 || id >= imgWheels.Length)
        {
            return;
        }
        Color originColor = imgWheels[id].color;
        originColor.a = 1;
        imgWheels[id].color = originColor;
        // With raycasts off, the placed image no longer appears in UI raycast results.
        imgWheels[id].raycastTarget = false;
        StartCoroutine(PlayEffect(imgWheels[id].GetComponent<RectTransform>()));
        AudioManager.instance.PlayDianhan();
        curPartCount++;
        if (curPartCount == partCount)
        {
            Invoke("ToGameScene", 1f);
        }

    }
    public void LoadBodyPart()
    {
        Color originColor = imgBody.color;
        originColor.a = 1;
        imgBody.color = originColor;
        imgBody.raycastTarget = false;
        StartCoroutine(PlayEffect(imgBody.GetComponent<RectTransform>()));
        AudioManager.instance.PlayDianhan();
        curPartCount++;
        if (curPartCount == partCount)
        {
            Invoke("ToGameScene", 1f);
        }


    }
    private IEnumerator PlayEffect(Transform tr)
    {
        // A part with no child named Effect skips the effect but is still counted.
        if (!tr.Find("Effect"))
            yield break;
        GameObject effect = tr.Find("Effect").gameObject;
        effect.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        effect.SetActive(false);

    }
    private void ToGameScene()
    {
        SceneManager.LoadScene("Game");
    }
}
