// Stands in for UnityEngine.UI (Graphic, Image, Text, Button), UnityEngine.Events (UnityAction, UnityEvent) and
// UnityEngine.EventSystems (the pointer is over UI only when the host says so: EventSystem.PointerOverUI).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<UnityAction> calls = new List<UnityAction>();
        public void RemoveAllListeners() => calls.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke()
        {
            foreach (var c in calls.ToArray()) c();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public bool preserveAspect;
        public void SetNativeSize()
        {
            if (sprite && transform is RectTransform r) r.sizeDelta = sprite.rect.size;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem _current;
        // Host: true while the pointer is over a UI element (RaycastAll then reports one hit).
        public static bool PointerOverUI { get; set; }
        // A scene always holds one; made on first use when none is live.
        public static EventSystem current => _current ? _current : (_current = new GameObject("EventSystem").AddComponent<EventSystem>());

        void OnEnable() => _current = this;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (PointerOverUI) raycastResults.Add(new RaycastResult { gameObject = gameObject, screenPosition = eventData.position });
        }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector2 screenPosition;
    }
}
