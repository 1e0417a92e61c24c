/*
 * Turns a drag on this object into a series of signed angle steps around a fixed center. Init
 * supplies the center and the callbacks, and SetCanRotate must allow rotation before a drag
 * begins. Each drag event then reports, through the rotating callback, how far the pointer swept
 * around the center since the previous event. The start and end callbacks bracket these steps.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class SORotateBase : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        protected Action _onStartRotating;
        protected Action<float> _onRotating;
        protected Action _onEndRotating;
        protected bool _canRotate;
        protected bool _isRotating;
        private Vector2 _rotateCenter;
        void Start()
        {
        }
        void Update()
        {
        }
        /// <summary>
        /// center is compared with PointerEventData.position, so it must be given in screen pixels.
        /// </summary>
        public void Init(Vector2 center, Action onRotateStart, Action<float> onRotating, Action onRotateEnd)
        {
            _rotateCenter = center;
            _onStartRotating = onRotateStart;
            _onRotating = onRotating;
            _onEndRotating = onRotateEnd;
        }
        public void SetCanRotate(bool canRotate)
        {
            _canRotate = canRotate;
        }
        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
        {
            if (_canRotate)
            {
                _isRotating = true;
                if (_onStartRotating != null)
                {
                    _onStartRotating();
                }
                DragDelta(eventData.position, eventData.delta);
            }
        }
        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            if (_isRotating)
            {
                DragDelta(eventData.position, eventData.delta);
            }
        }
        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            // Checks _isRotating rather than _canRotate, so a drag that has started still gets its
            // end callback even if rotation was disabled partway through.
            if (_isRotating)
            {
                DragDelta(eventData.position, eventData.delta);
                if (_onEndRotating != null)
                {
                    _onEndRotating();
                }
                _isRotating = false;
            }
        }
        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
        }
        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
        }
        /// <summary>
        ///计算本次拖拽中指针绕旋转中心转过的角度（单位为度，顺时针为负）
        /// </summary>
        /// <param name="pointer">当前指针位置</param>
        /// <param name="delta">本次拖拽的位移</param>
        private void DragDelta(Vector2 pointer, Vector2 delta)
        {
            // The previous pointer position is pointer minus delta. Example: center (0,0), pointer
            // (0,10) and delta (-10,10) give from (10,0) and to (0,10). The angle is 90 and the
            // cross z is 100, so the step is +90, counterclockwise.
            Vector2 fromPeg = pointer - delta - _rotateCenter;
            Vector2 toPeg = pointer - _rotateCenter;
            // Vector2.Angle is unsigned (0 to 180), so the cross product's z sets the direction.
            // Each call reports only this step, so callers must add the steps up to get a total.
            float angle = Vector2.Angle(fromPeg, toPeg);
            if (Vector3.Cross(fromPeg, toPeg).z < 0) angle = -angle;
            if (_onRotating != null)
            {
                _onRotating(angle);
            }
        }
    }
}
