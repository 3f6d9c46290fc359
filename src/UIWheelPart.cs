/*
 * Lets the player drag a wheel part onto the truck. It uses the same shadow-drag handling as the
 * body part. On release, an element whose name contains "WheelPoint" supplies a one-based wheel
 * number, which is passed on to UITruck.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIWheelPart : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [SerializeField]
    private Image imgTail;
    [SerializeField]
    private RectTransform selectTailRect;

    [SerializeField]
    private UITruck uiTruck;
    /// <summary>
    /// Created on the first press and reused afterwards; it must exist before OnDrag runs.
    /// </summary>
    private GameObject shadow;
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        shadow.GetComponent<RectTransform>().position = eventData.position;
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        if (shadow == null)
        {
            shadow = new GameObject("shadow");
            shadow.AddComponent<RectTransform>().SetParent(selectTailRect);

            Image img = shadow.AddComponent<Image>();
            img.sprite = imgTail.sprite;
            img.SetNativeSize();
            // Keeps the shadow out of raycasts so the release raycast reaches the drop point
            // underneath it.
            img.raycastTarget = false;

        }
        shadow.SetActive(true);
        Color originColor = imgTail.color;
        originColor.a = 0;
        imgTail.color = originColor;

        shadow.GetComponent<RectTransform>().position = eventData.position;

    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        if (shadow != null)
        {
            shadow.SetActive(false);
        }

        Color originColor = imgTail.color;
        originColor.a = 1;
        imgTail.color = originColor;

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name.Contains("WheelPoint"))
            {
                // Removes the first ten characters, which is the length of "WheelPoint". A drop
                // point named WheelPoint2 gives "2" and wheel index 1. int.Parse throws if the
                // remainder is not a number.
                string partId = results[0].gameObject.name.Remove(0, 10);
                uiTruck.LoadWheelPart(int.Parse(partId) - 1);
            }
        }
    }
}
