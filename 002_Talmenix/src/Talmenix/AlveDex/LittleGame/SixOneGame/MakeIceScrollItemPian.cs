/*
 * List entry for one GuoPianType. A drag scrolls the list unless its first movement is mostly
 * horizontal; in that case the icon leaves its slot, grows to 1.7 and follows the pointer. On
 * release a ray from MainCaemra through the pointer checks whether any hit object is named
 * _catCanTag and, if so, reports success. Drag end is reported either way, and the icon returns to
 * its slot with an elastic scale-up. SetIconDragParent and SetCallbacks must be called before any
 * drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using DG.Tweening;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{       
    public class MakeIceScrollItemPian : ScrollItemBase
    {
        public GuoPianType pianType;
        public RectTransform IconTransform;

        /// <summary>
        /// Fixed at OnBeginDrag. While true, drag deltas move the icon instead of the list.
        /// </summary>
        private bool _isDragItem;
        private Transform _iconOriginalParent;
        private Transform _iconDragParent;
        private Action<GuoPianType> _startDragItemCallback;
        private Action _dragEndItemCallback;
        private Action<GuoPianType> _dragSuccessItemCallback;
        private Action<GuoPianType> _clickItemCallback;
        string _catCanTag = "冰";

        protected override void Start()
        {
            base.Start();
            // Only the parent is saved; OnEndDrag relies on resetting anchoredPosition to zero to
            // place the icon back.
            _iconOriginalParent = IconTransform.parent;
            
        }

        public void SetIconDragParent(Transform parent)
        {
            _iconDragParent = parent;
        }

        public void SetCallbacks( Action<GuoPianType> startDragItemCallback, Action dragEndItemCallback, Action<GuoPianType> dragSuccessItemCallback, Action<GuoPianType> clickItemCallback )
        {
            _startDragItemCallback = startDragItemCallback;
            _dragEndItemCallback = dragEndItemCallback;
            _dragSuccessItemCallback = dragSuccessItemCallback;
            _clickItemCallback = clickItemCallback;
        }

        public override void OnBeginDrag( PointerEventData eventData )
        {
            base.OnBeginDrag( eventData );
            // A first delta of (4, 1) begins an item drag, while (1, 4) or (3, 3) scrolls the
            // list.
            if ( Mathf.Abs( eventData.delta.x ) > Mathf.Abs( eventData.delta.y ) )
            {
                _isDragItem = true;
                // Reparented before the start callback, which then uses IconTransform as the
                // parent for the 3D model.
                IconTransform.SetParent( _iconDragParent );
                
                if ( _startDragItemCallback != null )
                {
                    _startDragItemCallback( pianType );
                }
                IconTransform.DOScale(1.7f,0);
            }
        }

        public override void OnDrag( PointerEventData eventData )
        {
            if ( _isDragItem )
            {
                // The delta is multiplied by SOCommonData.ScreenScale to map screen pixels onto
                // the anchored position.
                IconTransform.anchoredPosition += eventData.delta * SOCommonData.ScreenScale;    ////跟踪物体的位置
            }
            else
            {
                base.OnDrag( eventData );
            }
        }

        public override void OnEndDrag( PointerEventData eventData )
        {
            base.OnEndDrag( eventData );
            if ( _isDragItem )
            {
                var ray = MakeIceCameraManager.Ins.MainCaemra.ScreenPointToRay(eventData.position);
                var hits = UnityEngine.Physics.RaycastAll(ray);
                // The first hit whose name matches triggers success and ends the loop, so at most
                // one success call is made per drop.
                foreach ( var item in hits )
                {
                    if ( item.transform.name == _catCanTag )
                    {
                        Debug.Log("防止成功");
                        if ( _dragSuccessItemCallback != null )
                        {
                            _dragSuccessItemCallback( pianType );
                        }
                        break;
                    }
                }
                // Called after success, so the placement logic runs before the drag-end handler
                // hides the model.
                if ( _dragEndItemCallback != null )
                {
                    _dragEndItemCallback();
                }

                IconTransform.SetParent( _iconOriginalParent );
                IconTransform.anchoredPosition = Vector2.zero;
                // The scale restarts at zero and springs to 1 over 0.5 s.
                IconTransform.localScale = Vector3.zero;
                IconTransform.DOScale(1,0.5f).SetEase(Ease.OutElastic);
                _isDragItem = false;
            }
        }

        public override void OnPointerClick( PointerEventData eventData )
        {
            base.OnPointerClick( eventData );
            // The shown list passes null for this callback.
            if ( _clickItemCallback != null )
            {
                _clickItemCallback( pianType );
            }
        }
        public void HideImage()
        {
            // HideImage and ShowImahe change only the Image's enabled flag; the icon object stays
            // active.
            IconTransform.GetComponent<Image>().enabled = false;
        }
        public void ShowImahe()
        {
            IconTransform.GetComponent<Image>().enabled = true;
        }
    }
}
