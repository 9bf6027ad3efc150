// Stand-in for the Unity engine: UI components (nothing is drawn) and the event system.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class RawImage : Graphic { public Texture texture; }
    public class Selectable : MonoBehaviour { public bool interactable = true; }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// Invokes onClick without checking that the button is enabled and interactable, unlike
        /// Unity's Button; here CanPress and Send do those checks.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => onClick.Invoke();
    }

    public class Slider : Selectable
    {
        float v;
        public float minValue, maxValue = 1;
        public bool wholeNumbers;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value { get => v; set => Set(value, true); }
        public void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float x, bool notify)
        {
            x = Math.Max(minValue, Math.Min(maxValue, x));
            if (wholeNumbers) x = MathF.Round(x);
            if (x == v) return;
            v = x;
            if (notify) onValueChanged.Invoke(x);
        }
    }

    public class Scrollbar : Selectable { public float value; }
    public class ScrollRect : MonoBehaviour { public float scrollSensitivity = 1; }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing in this stub; Unity recalculates the layout at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 scrollDelta;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IScrollHandler { void OnScroll(PointerEventData eventData); }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerClick }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerClickHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Run(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in triggers.ToArray())
                if (e.eventID == id) e.callback.Invoke(data);
        }

        public void OnPointerEnter(PointerEventData eventData) => Run(EventTriggerType.PointerEnter, eventData);
        public void OnPointerExit(PointerEventData eventData) => Run(EventTriggerType.PointerExit, eventData);
        public void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
        public void OnPointerClick(PointerEventData eventData) => Run(EventTriggerType.PointerClick, eventData);
    }

    // The static calls are not in Unity: the host's pointer, aimed at one object.
    public class EventSystem : MonoBehaviour
    {
        // Refused when inactive, when a Graphic on it takes no raycasts, when a Selectable on it is
        // not interactable, or when a Canvas on it or above it is disabled.
        public static bool CanPress(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            if (go.GetComponents<Graphic>().Any(g => !g.raycastTarget) || go.GetComponents<Selectable>().Any(s => !s.interactable)) return false;
            for (var t = go.transform; t != null; t = t.parent)
                if (t.GetComponents<Canvas>().Any(c => !c.enabled)) return false;
            return true;
        }

        // Only that object's enabled components, as long as it stays active.
        static void Send<T>(GameObject go, Action<T> call)
        {
            foreach (var c in go.GetComponents<T>())
                if (go.activeInHierarchy && !((object)c is Behaviour b && !b.enabled)) GameLoop.Try(() => call(c));
        }

        public static bool Press(GameObject go)
        {
            if (!CanPress(go)) return false;
            var data = new PointerEventData(null);
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            // Click follows pointer down with nothing between, unlike Unity's input module, which
            // sends pointer up before click.
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            return true;
        }

        static GameObject hovered;

        // Over the object it is already over, the pointer only moves; over another, it leaves the
        // first before it enters.
        public static bool Enter(GameObject go)
        {
            if (!CanPress(go)) return false;
            if (go == hovered) return true;
            Exit(hovered);
            hovered = go;
            Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(new PointerEventData(null)));
            return true;
        }

        public static bool Exit(GameObject go)
        {
            if (go == hovered) hovered = null;
            if (!go || !go.activeInHierarchy) return false;
            Send<IPointerExitHandler>(go, h => h.OnPointerExit(new PointerEventData(null)));
            return true;
        }

        public static bool Scroll(GameObject go, float deltaY)
        {
            if (!go || !go.activeInHierarchy) return false;
            Send<IScrollHandler>(go, h => h.OnScroll(new PointerEventData(null) { scrollDelta = new Vector2(0, deltaY) }));
            return true;
        }
    }
}
