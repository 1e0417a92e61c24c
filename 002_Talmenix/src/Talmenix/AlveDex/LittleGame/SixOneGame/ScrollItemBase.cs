/*
 * Base class for a list item that passes its pointer events to callbacks set through Init, so an
 * owner such as SOScrollUIBase can route them to a scroll view. Pointer down is reported as drag
 * start, each drag event as dragging, and pointer up as drag end. The begin-drag, end-drag and
 * click handlers do nothing unless a subclass overrides them.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class ScrollItemBase : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        private Action<PointerEventData> _onDragStart;
        private Action<PointerEventData> _onDraging;
        private Action<PointerEventData> _onDragEnd;
        protected virtual void Start()
        {
        }
        protected virtual void Update()
        {
        }
        /// <summary>
        /// Any argument may be null, and its event is then skipped. A later call replaces all three
        /// callbacks.
        /// </summary>
        public virtual void Init(Action<PointerEventData> dragStart, Action<PointerEventData> draging, Action<PointerEventData> dragEnd)
        {
            _onDragStart = dragStart;
            _onDraging = draging;
            _onDragEnd = dragEnd;
        }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }
        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (_onDraging != null)
            {
                _onDraging(eventData);
            }
        }
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (_onDragEnd != null)
            {
                _onDragEnd(eventData);
            }
        }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (_onDragStart != null)
            {
                _onDragStart(eventData);
            }
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
        }
    }
}
