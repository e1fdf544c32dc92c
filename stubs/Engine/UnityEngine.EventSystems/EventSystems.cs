// Stands in for Unity's UI event system (UnityEngine.EventSystems), written from the game's calls: the
// UIBehaviour base of the UI components, the pointer event data and the handler interfaces that the game's
// drag-and-drop items implement. Nothing raycasts here; a caller reports a click or drag with ExecuteEvents.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
        public bool IsDestroyed() { return this == null; }
    }

    public class AbstractEventData
    {
        protected bool m_Used;
        public virtual void Use() { m_Used = true; }
        public virtual void Reset() { m_Used = false; }
        public virtual bool used { get { return m_Used; } }
    }

    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
        public GameObject selectedObject
        {
            get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; }
            set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value); }
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    /// <summary>
    /// The scene's event system. Nothing is drawn, so no pointer is ever over a UI object unless a caller says so
    /// through PointerOverGameObject.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_current;
        GameObject m_selected;

        public static EventSystem current
        {
            get
            {
                // Unlike Unity, whose getter returns only a system that registered itself when
                // enabled, this one falls back to FindObjectOfType and caches what it finds.
                if (s_current == null) s_current = FindObjectOfType<EventSystem>();
                return s_current;
            }
            set { s_current = value; }
        }

        /// <summary>Stand-in setting: what IsPointerOverGameObject answers (false unless a test sets it).</summary>
        public static bool PointerOverGameObject { get; set; }

        void OnEnable() { if (s_current == null) s_current = this; }
        void OnDisable() { if (s_current == this) s_current = null; }

        public GameObject currentSelectedGameObject { get { return m_selected; } }
        /// <summary>
        /// Always false here. In Unity it is true while a selection change is under way, and Select
        /// called during that time does nothing.
        /// </summary>
        public bool alreadySelecting { get { return false; } }

        /// <summary>
        /// Only stores the object. Unity also sends OnDeselect to the old selection and OnSelect to
        /// the new one, which neither overload here does.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { m_selected = selected; }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) { m_selected = selected; }

        public bool IsPointerOverGameObject() { return PointerOverGameObject; }
        public bool IsPointerOverGameObject(int pointerId) { return PointerOverGameObject; }
    }

    /// <summary>Calls a handler interface on the components of a GameObject, as Unity's event system does.</summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            List<T> handlers = new List<T>();
            foreach (Component c in target.GetComponents<Component>())
            {
                if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) handlers.Add(h);
            }
            // Unity catches and logs an exception from each handler, then goes on to the next.
            // Here an exception stops the remaining handlers and reaches the caller.
            foreach (T h in handlers) functor(h, eventData);
            return handlers.Count > 0;
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown((PointerEventData)d); } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp((PointerEventData)d); } }
        public static EventFunction<IBeginDragHandler> beginDragHandler { get { return (h, d) => h.OnBeginDrag((PointerEventData)d); } }
        public static EventFunction<IDragHandler> dragHandler { get { return (h, d) => h.OnDrag((PointerEventData)d); } }
        public static EventFunction<IEndDragHandler> endDragHandler { get { return (h, d) => h.OnEndDrag((PointerEventData)d); } }
        public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }
    }
}
