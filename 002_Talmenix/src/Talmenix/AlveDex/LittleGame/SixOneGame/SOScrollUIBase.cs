/*
 * Drives a scroll panel whose items can be dragged and still scroll the list. Start hooks the
 * scroll view's drag callbacks and gives each item callbacks that forward its pointer events to
 * the scroll view. Each enable slides the panel 300 units left with a bounce. On the first enable,
 * it then scrolls the list from bottom to top, and this takes longer the more items there are.
 * Disabling puts the panel back where it was.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class SOScrollUIBase : MonoBehaviour
    {
        public ScrollItemRect ScrollView;
        public ScrollItemBase[] itemBase;
        public RectTransform ContentTransform;
        protected bool _isDraging;
        protected Vector3 _oriPosition;
        protected float _inTime = 0.5f; // 如果有出入场动画，出入场时间
        //是否显示所有的时间控制
        private float _showTimeCont;
        private float _showTime = 1;
        private float _nomalCount = 5;
        private bool _isFirstTime = true;
        private float _showScale;// 最大显示个数相对于默认显示个数的比值
        protected virtual void Start()
        {
            ScrollView.SetBeginDragCallback(ScrollDragBegin);
            ScrollView.SetEndDragCallback(ScrollDragEnd);
            for (int i = 0; i < itemBase.Length; i++)
            {
                itemBase[i].Init(ItemDragStart, ItemDraging, ItemDragEnd);
            }
            // The item count divided by the default count of five; for example, 10 items give 2,
            // so the reveal lasts 2 seconds.
            _showScale = itemBase.Length / _nomalCount;
        }
        protected virtual void OnEnable()
        {
            if (!_isFirstTime)
            {
                _oriPosition = transform.localPosition;
                transform.DOLocalMoveX(transform.localPosition.x - 300, _inTime).SetEase(Ease.OutBounce);
            }
            else
            {
                _isFirstTime = false;
                _showTimeCont = 0;
                ScrollView.verticalNormalizedPosition = _showTimeCont;
                _oriPosition = transform.localPosition;
                transform.DOLocalMoveX(transform.localPosition.x - 300, _inTime).SetEase(Ease.OutBounce).OnComplete(() =>
                {
                    // This is read inside the callback because Unity calls OnEnable before Start,
                    // so _showScale is only set by this point. The DOMove to the current position
                    // moves nothing; it acts as a timer whose OnUpdate calls ShowAll every frame.
                    transform.DOMove(transform.position, _showTime * _showScale).OnUpdate(ShowAll);
                });
            }
        }
        protected virtual void OnDisable()
        {
            transform.localPosition = _oriPosition;
        }
        private void ShowAll()
        {
            // Dividing by _showScale makes the position reach 1, the top, after about _showScale
            // seconds, which matches the tween length when _showTime is 1.
            _showTimeCont += Time.deltaTime / _showScale;
            if (_showTimeCont >= 1) _showTimeCont = 1;
            ScrollView.verticalNormalizedPosition = _showTimeCont;
        }
        protected virtual void Update()
        {
        }
        protected virtual void ItemDragStart(PointerEventData eventData)
        {
            // Calling OnBeginDrag on the ScrollItemRect also fires ScrollDragBegin, so drags
            // started on items reach the same hooks as direct drags.
            ScrollView.OnBeginDrag(eventData);
            _isDraging = true;
        }
        protected virtual void ItemDraging(PointerEventData eventData)
        {
            ScrollView.OnDrag(eventData);
        }
        protected virtual void ItemDragEnd(PointerEventData eventData)
        {
            ScrollView.OnEndDrag(eventData);
            _isDraging = false;
        }
        protected virtual void ScrollDragBegin(PointerEventData eventData)
        {
        }
        protected virtual void ScrollDragEnd(PointerEventData eventData)
        {
        }
    }
}
