/*
 * Scroll list entry for one JuiceType. A drag either scrolls the list or, when the first movement
 * is mostly horizontal, lifts the icon out to follow the pointer. On release it casts a ray from
 * MakeIceCameraManager's MainCaemra through the pointer and reports success if any hit object is
 * named _catCanTag. It then reports drag end whether or not it hit, and springs the icon back into
 * its slot. The owning list connects the behaviour through SetIconDragParent and SetCallbacks,
 * which must run before any drag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceScrollItemJuice : ScrollItemBase
    {
        public JuiceType juiceType;
        public RectTransform IconTransform;

        /// <summary>
        /// Decided once in OnBeginDrag. When true, OnDrag moves the icon instead of passing the
        /// drag to the scroll base.
        /// </summary>
        private bool _isDragItem;
        private Transform _iconOriginalParent;
        private Transform _iconDragParent;
        private Action<JuiceType> _startDragItemCallback;
        private Action _dragEndItemCallback;
        private Action<JuiceType> _dragSuccessItemCallback;
        private Action<JuiceType> _clickItemCallback;
        string _catCanTag = "冰";
        private Vector3 _oriPosition;

        protected override void Start()
        {
            base.Start();
            // Slot parent and local position are saved here so OnEndDrag can return the icon to
            // them.
            _iconOriginalParent = IconTransform.parent;
            _oriPosition = IconTransform.localPosition; 
        }

        public void SetIconDragParent(Transform parent)
        {
            _iconDragParent = parent;
        }

        public void SetCallbacks( Action<JuiceType> startDragItemCallback, Action dragEndItemCallback, Action<JuiceType> dragSuccessItemCallback, Action<JuiceType> clickItemCallback )
        {
            _startDragItemCallback = startDragItemCallback;
            _dragEndItemCallback = dragEndItemCallback;
            _dragSuccessItemCallback = dragSuccessItemCallback;
            _clickItemCallback = clickItemCallback;
        }
        //开始拖动
        public override void OnBeginDrag( PointerEventData eventData )
        {
            base.OnBeginDrag( eventData );
            // Example: a first delta of (5, 2) starts an item drag, while (2, 5) scrolls the list;
            // equal sizes also scroll.
            if ( Mathf.Abs( eventData.delta.x ) > Mathf.Abs( eventData.delta.y ) )
            {
                _isDragItem = true;
                // The icon is reparented before the start callback runs, so the list handler
                // receives the icon while it is already under the drag parent.
                IconTransform.SetParent( _iconDragParent );

                if ( _startDragItemCallback != null )
                {
                    _startDragItemCallback( juiceType );
                }
                IconTransform.DOScale(1.5f, 0);
            }
        }

        public override void OnDrag( PointerEventData eventData )
        {
            if ( _isDragItem )
            {
                // The pointer delta in screen pixels is scaled by SOCommonData.ScreenScale before
                // it is added to the anchored position.
                IconTransform.anchoredPosition += eventData.delta * SOCommonData.ScreenScale;    ////跟踪物体的位置
            }
            else
            {
                base.OnDrag( eventData );
            }
        }
        //结束拖动
        public override void OnEndDrag( PointerEventData eventData )
        {
            base.OnEndDrag( eventData );
            if ( _isDragItem )
            {
                var ray = MakeIceCameraManager.Ins.MainCaemra.ScreenPointToRay(eventData.position);
                var hits = UnityEngine.Physics.RaycastAll(ray);
                // RaycastAll returns hits in no set order. The loop stops at the first name match,
                // so success fires at most once per drop.
                foreach ( var item in hits )
                {
                    if ( item.transform.name == _catCanTag )
                    {
                        Debug.Log("防止成功");
                        if ( _dragSuccessItemCallback != null )
                        {
                            _dragSuccessItemCallback( juiceType );
                        }
                        break;
                    }
                }
                // Runs after the success callback, so the success handler runs while the dragged
                // model is still shown.
                if ( _dragEndItemCallback != null )
                {
                    _dragEndItemCallback();
                }

                IconTransform.SetParent( _iconOriginalParent );
                IconTransform.anchoredPosition = Vector2.zero;
                // The localPosition saved in Start overrides the anchoredPosition reset just
                // above. Scale then drops to zero and grows back to 1 elastically over 0.5 s.
                IconTransform.localPosition = _oriPosition;
                IconTransform.localScale = Vector3.zero;
                IconTransform.DOScale(1, 0.5f).SetEase(Ease.OutElastic);
                _isDragItem = false;
            }
        }

        public override void OnPointerClick( PointerEventData eventData )
        {
            base.OnPointerClick( eventData );
            // The shown list passes null here, so a click does nothing beyond the base handling.
            if ( _clickItemCallback != null )
            {
                _clickItemCallback( juiceType );
            }
        }
        public void HideImage()
        {
            // Only the Image component is toggled, so the icon's transform stays active and can
            // still serve as the model's parent.
            IconTransform.GetComponent<Image>().enabled = false;
        }
        public void ShowImahe()
        {
            IconTransform.GetComponent<Image>().enabled = true;
        }


    }
}
