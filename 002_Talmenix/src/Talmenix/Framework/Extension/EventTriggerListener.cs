/*
 * Relays pointer-down and click events on its GameObject to the assigned delegates, passing that
 * GameObject along.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Framework.Extension
{
    /// <summary>
    /// Hands the pointer events of its object to the delegates set on it, with the object itself.
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
    {
        public delegate void VoidDelegate(GameObject go);

        public VoidDelegate onDown;
        public VoidDelegate onClick;

        public static EventTriggerListener Get(GameObject go)
        {
            // Reuses an existing listener, so repeated Get calls on one object return the same
            // component and share its delegates.
            var listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
                listener = go.AddComponent<EventTriggerListener>();
            return listener;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // A delegate left unassigned is skipped, so that event does nothing.
            if (onDown != null)
                onDown(gameObject);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null)
                onClick(gameObject);
        }
    }
}
