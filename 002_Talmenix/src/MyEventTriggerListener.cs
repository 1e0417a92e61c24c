/*
 * Unity's EventSystem calls the four handler methods. Each one passes the event on only when its
 * delegate is set, so unset events are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events of its object to the delegates set on it.
/// </summary>
public class MyEventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IPointerClickHandler
{
    public delegate void PointerDelegate(PointerEventData eventData);

    public PointerDelegate onDown;
    public PointerDelegate onUp;
    public PointerDelegate onDrag;
    public PointerDelegate onClick;

    /// <summary>
    /// A listener already on the object is reused, so one object has one set of delegates.
    /// Assigning a delegate replaces the old one, while += adds to it.
    /// </summary>
    public static MyEventTriggerListener Get(GameObject go)
    {
        var listener = go.GetComponent<MyEventTriggerListener>();
        if (listener == null)
            listener = go.AddComponent<MyEventTriggerListener>();
        return listener;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(eventData);
    }

    /// <summary>
    /// Unity raises a click only when the press and the release land on the same object.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(eventData);
    }
}
