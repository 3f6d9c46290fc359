// Stand-in for Unity's UI, event system and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public class ButtonClickedEvent : List<Action>
        {
            public void AddListener(Action call) => Add(call);
            public void RemoveAllListeners() => Clear();
            public void Invoke() => Array.ForEach(ToArray(), call => call());
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new();
    }

    public class Image : Component
    {
        public Color color = new() { r = 1, g = 1, b = 1, a = 1 };
        public bool raycastTarget = true;
        public Sprite sprite;
        public void SetNativeSize() { }
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector3 position;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        /// <summary>
        /// Hits are active raycast-target Images within 50 units on x and y, newest object first,
        /// unlike Unity, which tests each graphic's rect and orders hits by draw order.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            var p = eventData.position;
            raycastResults.AddRange(GameObject.all.AsEnumerable().Reverse()
                .Where(g => g.activeInHierarchy && g.GetComponent<UI.Image>() is UI.Image i && i.raycastTarget
                    && Math.Abs(g.transform.position.x - p.x) <= 50 && Math.Abs(g.transform.position.y - p.y) <= 50)
                .Select(g => new RaycastResult { gameObject = g }));
        }
    }
}
