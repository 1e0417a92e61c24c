// Stand-in for the Unity engine (UnityEngine.EventSystems): pointer events delivered to the handlers on a target and its
// parents, the EventSystem's raycast through the scene's raycasters, and the host's pointer (StandIn.Pointer): a finger, also as a touch.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is ignored and currentInputModule stays null in this stub,
        /// unlike Unity, which gives the EventSystem's current input module.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { currentInputModule = null; }
        public BaseInputModule currentInputModule { get; private set; }
        public GameObject selectedObject { get; set; }
        public bool used { get; private set; }
        public void Use() { used = true; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public BaseRaycaster module;
        public float distance;
        public int index, depth, sortingLayer, sortingOrder;
        public Vector3 worldPosition, worldNormal;
        public Vector2 screenPosition;
        public bool isValid { get { return gameObject != null; } }
        public void Clear() { this = new RaycastResult(); }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int pointerId { get; set; }
        public int clickCount { get; set; }
        public float clickTime { get; set; }
        public bool dragging { get; set; }
        public bool eligibleForClick { get; set; }
        public bool useDragThreshold { get; set; } = true;
        public InputButton button { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public GameObject lastPress { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public List<GameObject> hovered = new List<GameObject>();
        /// <summary>
        /// Both cameras are always Camera.main here, while Unity takes them from the module of the
        /// current raycast and of the press raycast.
        /// </summary>
        public Camera enterEventCamera { get { return Camera.main; } }
        public Camera pressEventCamera { get { return Camera.main; } }
        public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        /// <summary>
        /// This stub uses Camera.main even for a raycaster whose object has its own Camera, where
        /// Unity's PhysicsRaycaster uses that camera first.
        /// </summary>
        public virtual Camera eventCamera { get { return Camera.main; } }
    }
    public class PhysicsRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> results)
        {
            Camera cam = eventCamera;
            if (cam == null) return;
            // Every collider on the ray is added, with none of the event mask, depth limit or sort
            // by distance that Unity's PhysicsRaycaster applies.
            foreach (RaycastHit h in Physics.RaycastAll(cam.ScreenPointToRay(eventData.position)))
                results.Add(new RaycastResult { gameObject = h.collider.gameObject, module = this, distance = h.distance, worldPosition = h.point, screenPosition = eventData.position });
        }
    }
    public abstract class BaseInputModule : UIBehaviour { }
    public class StandaloneInputModule : BaseInputModule { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem standIn;
        public static EventSystem current
        {
            // Unity gives null when the scene has no EventSystem; this stub finds one or else
            // creates and keeps its own.
            get { return FindObjectOfType<EventSystem>() ?? (standIn ? standIn : (standIn = new GameObject("EventSystem").AddComponent<EventSystem>())); }
            set { standIn = value; }
        }
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// Always false here, while Unity reports true during a SetSelectedGameObject call.
        /// </summary>
        public bool alreadySelecting { get { return false; } }
        public int pixelDragThreshold = 10;
        /// <summary>
        /// Only the property is set, and no OnSelect or OnDeselect reaches the old and new objects
        /// as Unity would send.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) { currentSelectedGameObject = selected; }
        public bool IsPointerOverGameObject() { return IsPointerOverGameObject(-1); }
        /// <summary>
        /// pointerId is ignored and a fresh raycast at the mouse position decides, counting only UI
        /// objects, where Unity asks the input module whether that pointer's last hover target
        /// exists.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Any(r => r.gameObject.GetComponent<RectTransform>() != null);
        }

        /// <summary>What each active raycaster of the scene hits, UI graphics (top-most first) before the rest. Graphics
        /// under no graphic raycaster, and colliders where the scene holds no other raycaster, answer as the missing
        /// scene's raycasters would.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var raycasters = FindObjectsOfType<BaseRaycaster>();
            var canvases = raycasters.OfType<UI.GraphicRaycaster>().ToArray();
            foreach (var r in canvases) r.Raycast(eventData, raycastResults);
            UI.GraphicRaycaster.Hits(FindObjectsOfType<UI.Graphic>().Where(g => !canvases.Any(c => g.transform.IsChildOf(c.transform))).Reverse(), eventData, null, raycastResults);
            var others = raycasters.Except(canvases).ToArray();
            foreach (var r in others) r.Raycast(eventData, raycastResults);
            Camera cam = Camera.main;
            if (cam != null && others.Length == 0)
                foreach (RaycastHit h in Physics.RaycastAll(cam.ScreenPointToRay(eventData.position)))
                    raycastResults.Add(new RaycastResult { gameObject = h.collider.gameObject, distance = h.distance, worldPosition = h.point, screenPosition = eventData.position });
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, e) => h.OnPointerEnter((PointerEventData)e);
        public static EventFunction<IPointerExitHandler> pointerExitHandler = (h, e) => h.OnPointerExit((PointerEventData)e);
        public static EventFunction<IBeginDragHandler> beginDragHandler = (h, e) => h.OnBeginDrag((PointerEventData)e);
        public static EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag((PointerEventData)e);
        public static EventFunction<IEndDragHandler> endDragHandler = (h, e) => h.OnEndDrag((PointerEventData)e);
        public static EventFunction<IDropHandler> dropHandler = (h, e) => h.OnDrop((PointerEventData)e);

        static bool Takes<T>(Component c) { return c is T && (!(c is Behaviour b) || b.isActiveAndEnabled); }
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { return go != null && go.GetComponents<Component>().Any(Takes<T>); }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in target.GetComponents<Component>().Where(Takes<T>).ToArray())
            {
                any = true;
                try { functor((T)(object)c, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return any;
        }
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler != null) Execute(handler, eventData, callbackFunction);
            return handler;
        }
    }
}

namespace UnityEngine.StandIn
{
    using UnityEngine.EventSystems;

    /// <summary>The host's pointer: what a finger does on an object, delivered as the EventSystem would.</summary>
    public static class Pointer
    {
        static PointerEventData Event(GameObject target, Vector2 position)
        {
            Camera cam = Camera.main;
            var rr = new RaycastResult { gameObject = target, screenPosition = position, worldPosition = target != null ? target.transform.position : Vector3.zero,
                distance = target != null && cam != null && target.GetComponent<RectTransform>() == null ? Vector3.Distance(cam.transform.position, target.transform.position) : 0f };
            return new PointerEventData(EventSystem.current) { position = position, pressPosition = position, pointerCurrentRaycast = rr, pointerPressRaycast = rr, eligibleForClick = true, clickCount = 1 };
        }
        /// <summary>Where the target is on the screen: a UI object's own position, else the main camera's view of it.</summary>
        public static Vector2 ScreenOf(GameObject target)
        {
            if (target.GetComponent<RectTransform>() != null) return target.transform.position;
            Camera cam = Camera.main;
            return cam != null ? (Vector2)cam.WorldToScreenPoint(target.transform.position) : (Vector2)Input.mousePosition;
        }

        /// <summary>Pointer down, up and click on the target (and OnMouseDown/Up on a collider's object).</summary>
        public static void Click(GameObject target)
        {
            Vector2 pos = ScreenOf(target);
            Input.SetMouse(pos);
            Input.PressMouse(0);
            Input.Finger(pos, TouchPhase.Began);
            var e = Event(target, pos);
            GameObject down = ExecuteEvents.ExecuteHierarchy(target, e, ExecuteEvents.pointerDownHandler);
            e.pointerPress = down ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            e.rawPointerPress = target;
            if (target.GetComponent<Collider>() != null || target.GetComponent<Collider2D>() != null) target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            Input.ReleaseMouse(0);
            Input.Finger(pos, TouchPhase.Ended);
            // With no press handler the up event goes to the target itself, whereas Unity sends it
            // to pointerPress alone.
            ExecuteEvents.Execute(e.pointerPress ?? target, e, ExecuteEvents.pointerUpHandler);
            if (e.pointerPress != null && e.pointerPress.activeInHierarchy) ExecuteEvents.Execute(e.pointerPress, e, ExecuteEvents.pointerClickHandler);
            if (target.GetComponent<Collider>() != null || target.GetComponent<Collider2D>() != null)
            {
                target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                target.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>Begin drag, drag in steps by (dx, dy) screen pixels in all, end drag (and the drop under the end point).</summary>
        public static void Drag(GameObject target, Vector2 by, int steps, Action betweenSteps) { Drag(target, by, steps, i => betweenSteps?.Invoke()); }

        /// <summary>As above; betweenSteps is told the number of the step just taken.</summary>
        public static void Drag(GameObject target, Vector2 by, int steps, Action<int> betweenSteps)
        {
            Vector2 pos = ScreenOf(target);
            Input.SetMouse(pos);
            Input.PressMouse(0);
            Input.Finger(pos, TouchPhase.Began);
            var e = Event(target, pos);
            GameObject down = ExecuteEvents.ExecuteHierarchy(target, e, ExecuteEvents.pointerDownHandler);
            e.pointerPress = down;
            bool mouse = target.GetComponent<Collider>() != null;
            if (mouse) target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            // No OnInitializePotentialDrag is sent, and an object with only a begin-drag handler
            // is taken, whereas Unity's input module sends that event and looks for IDragHandler
            // alone.
            e.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target) ?? ExecuteEvents.GetEventHandler<IBeginDragHandler>(target);
            e.eligibleForClick = false;
            for (int i = 0; i < steps; i++)
            {
                e.delta = by / steps;
                e.position += e.delta;
                Input.SetMouse(e.position);
                Input.Finger(e.position, TouchPhase.Moved);
                var hits = new List<RaycastResult>();
                EventSystem.current.RaycastAll(e, hits);
                e.pointerCurrentRaycast = hits.FirstOrDefault(h => h.gameObject != target && (e.pointerDrag == null || !h.gameObject.transform.IsChildOf(e.pointerDrag.transform)));
                // the drag begins with the first move, as the engine's begins past its threshold, then that move drags
                if (!e.dragging && e.pointerDrag != null) ExecuteEvents.Execute(e.pointerDrag, e, ExecuteEvents.beginDragHandler);
                e.dragging = true;
                if (e.pointerDrag != null) ExecuteEvents.Execute(e.pointerDrag, e, ExecuteEvents.dragHandler);
                if (mouse) target.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
                betweenSteps?.Invoke(i);
            }
            Input.ReleaseMouse(0);
            Input.Finger(e.position, TouchPhase.Ended);
            // Drop arrives here before pointer-up, while Unity's standalone input module sends
            // pointer-up, then drop, then end-drag.
            if (e.pointerCurrentRaycast.gameObject != null) ExecuteEvents.ExecuteHierarchy(e.pointerCurrentRaycast.gameObject, e, ExecuteEvents.dropHandler);
            if (e.pointerPress != null) ExecuteEvents.Execute(e.pointerPress, e, ExecuteEvents.pointerUpHandler);
            if (e.pointerDrag != null) ExecuteEvents.Execute(e.pointerDrag, e, ExecuteEvents.endDragHandler);
            if (mouse) target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }
    }
}
