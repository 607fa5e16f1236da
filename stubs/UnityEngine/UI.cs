// Stand-in for the engine's UI, events and event-system types (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): plain state written from their documentation; not the engine's code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        internal int listenerCount { get { return calls.Count; } }

        internal void Invoke()
        {
            foreach (UnityAction a in calls.ToArray())
            {
                try { a(); }
                catch (System.Exception ex) { Host.Record(ex); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public abstract class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        internal Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;
    using UnityEngine.Events;

    public class Graphic : UIBehaviour
    {
        Color col = Color.white;
        public Color color { get { return col; } set { col = value; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        // As the engine's Text, null is stored as an empty string.
        string value = "";
        public string text { get { return value; } set { this.value = value ?? ""; } }
    }

    public class Image : MaskableGraphic
    {
        float fill = 1;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Selectable : UIBehaviour
    {
        bool canUse = true;
        public bool interactable { get { return canUse; } set { canUse = value; } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        /// <summary>
        /// Press checks only interactable and enabled, so listeners run even on an inactive object.
        /// Unity's Button also requires the object to be active.
        /// </summary>
        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } set { clicked = value; } }

        // A press on an interactable button runs its listeners, as the event system would.
        internal void Press() { if (interactable && enabled) clicked.Invoke(); }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, IntegerNumber }

        internal bool focused;
        public string text { get; set; } = "";
        public bool isFocused { get { return focused; } }
        public ContentType contentType { get; set; }
    }

    public class ScrollRect : UIBehaviour
    {
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }
    }
}
