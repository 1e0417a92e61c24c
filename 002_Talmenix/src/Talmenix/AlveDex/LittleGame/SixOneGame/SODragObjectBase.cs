/*
 * Base for UI objects that grow while pressed. Pointer down tweens the scale to
 * SelectedScaleMultiple times the scale taken in Start, and pointer up tweens it back, each over
 * 0.5 s. The drag handlers are empty virtual methods for subclasses to override.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class SODragObjectBase : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        protected Vector3 _originalScale = Vector3.zero;
        public float SelectedScaleMultiple = 1.2f;

        protected Tweener _pickTweener;
        // Use this for initialization
        protected virtual void Start()
        {
            _originalScale = transform.localScale;
        }

        # region implement methods

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // Killing the previous tween stops a half-finished grow or shrink from fighting the
            // new one.
            if (null != _pickTweener)
                _pickTweener.Kill();

            _pickTweener = transform.DOScale(SelectedScaleMultiple * _originalScale, .5f);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (null != _pickTweener)
                _pickTweener.Kill();
            _pickTweener = transform.DOScale(_originalScale, .5f);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        # endregion
    }
}
