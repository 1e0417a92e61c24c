/*
 * A straw icon inside a scroll list that decides, for each gesture, whether the user is scrolling
 * the list or dragging the icon out. A mostly horizontal first delta starts an icon drag: the icon
 * is moved under a separate drag parent, enlarged, and follows the pointer. Any other gesture is
 * passed to the base scroll handling. On release, a physics raycast from the MakeIceCameraManager
 * camera looks for an object whose name equals _catCanTag. A match fires the success callback; the
 * end callback fires afterwards either way, and the icon then tweens back into its slot. The
 * owning list must call SetIconDragParent and SetCallbacks first; null callbacks are skipped.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
	public class MakeIceScrollItemXiGuan : ScrollItemBase
	{
        /// <summary>
        /// This value is passed to the start, success and click callbacks so the owner knows which
        /// straw was used.
        /// </summary>
        public XiGuanType xiguanType;

        // 吸管位置
        public RectTransform IconTransform;

        // 是否拖动
        private bool _isDragItem;

        // 吸管初始父物体
        private Transform _iconOriginalParent;

        // 吸管放置父物体
        private Transform _iconDragParent;

        // 开始拖动回调
        private System.Action<XiGuanType> _startDragItemCallback;

        // 结束拖动回调
        private System.Action _dragEndItemCallback;

        // 拖动成功回调
        private System.Action<XiGuanType> _dragSuccessItemCallback;

        // 点击回调
        private System.Action<XiGuanType> _clickItemCallback;

        // 放置杯子Tag
        private string _catCanTag = "冰";

        /// <summary>
        /// Caches the icon's original parent so OnEndDrag can put the icon back after it was
        /// reparented for dragging.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            _iconOriginalParent = IconTransform.parent;
        }

        /// <summary>
        /// 设置吸管父物体
        /// </summary>
        public void SetIconDragParent(Transform parent)
        {
            this._iconDragParent = parent;
        }

        /// <summary>
        /// 设置回调
        /// </summary>
        /// <param name="startDragItemCallback"></param>
        /// <param name="dragEndItemCallback"></param>
        /// <param name="dragSuccessItemCallback"></param>
        /// <param name="clickItemCallback"></param>
        public void SetCallbacks(System.Action<XiGuanType> startDragItemCallback, System.Action dragEndItemCallback,
            System.Action<XiGuanType> dragSuccessItemCallback, System.Action<XiGuanType> clickItemCallback)
        {
            this._startDragItemCallback = startDragItemCallback;
            this._dragEndItemCallback = dragEndItemCallback;
            this._dragSuccessItemCallback = dragSuccessItemCallback;
            this._clickItemCallback = clickItemCallback;
        }

        /// <summary>
        /// 开始拖动
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);

            // A drag counts as an icon drag only when horizontal motion dominates. For example, a
            // first delta of (5,2) drags the icon, while (2,5), or equal sizes, leaves _isDragItem
            // false so the list scrolls.
            if (Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y))
            {
                // Reparenting to the drag parent takes the icon out of the list's layout, so it
                // can move freely over the screen.
                _isDragItem = true;

                //　切换父物体
                IconTransform.SetParent(_iconDragParent);

                // 回调开始拖动
                if (null != _startDragItemCallback)
                {
                    _startDragItemCallback(xiguanType);
                }

                // 放大
                IconTransform.DOScale(1.7f, 0);
            }
        }

        /// <summary>
        /// 正在拖动
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnDrag(PointerEventData eventData)
        {
            // During an icon drag, each frame's pointer delta is scaled by
            // SOCommonData.ScreenScale and added to the icon's anchored position. Any other
            // gesture is forwarded to the base so the list scrolls.
            if (_isDragItem)
            {
                IconTransform.anchoredPosition +=
                eventData.delta * SOCommonData.ScreenScale; // 结合屏幕分辨率计算坐标
            }
            else
            {
                base.OnDrag(eventData);
            }
        }

        /// <summary>
        ///　拖动结束
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnEndDrag(PointerEventData eventData)
        {
            // The base end-drag runs for both gesture kinds. Everything below runs only for icon
            // drags.
            base.OnEndDrag(eventData);

            if (_isDragItem)
            {
                // 计算鼠标射出的射线
                var curRay = SOMonoSingleton<MakeIceCameraManager>.Ins.MainCaemra.ScreenPointToRay(eventData.position);
                // 发射射线
                var hits = Physics.RaycastAll(curRay);
                // The match is on the GameObject's name, not its Unity tag. The loop breaks at the
                // first match, so the success callback fires at most once per release even when
                // several colliders are hit.
                foreach (RaycastHit hit in hits)
                {
                    if (hit.transform.name == _catCanTag)
                    {
                        Debug.Log("防止成功");

                        // 放置成功回调
                        if (null != _dragSuccessItemCallback)
                        {
                            _dragSuccessItemCallback(xiguanType);
                        }

                        break;
                    }
                }

                // 拖动结束回调
                if (null != _dragEndItemCallback)
                {
                    // The end callback runs whether or not the placement succeeded, and always
                    // after the success callback.
                    _dragEndItemCallback();
                }

                // 重置回引导区域　
                IconTransform.SetParent(_iconOriginalParent);
                // The icon returns to zero offset in its original parent at zero scale, then grows
                // back to full size over 0.5 s with OutBack easing.
                IconTransform.anchoredPosition = Vector2.zero;
                IconTransform.localScale = Vector3.zero;
                IconTransform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);

                // Clearing the flag lets the next gesture be classified again in OnBeginDrag.
                _isDragItem = false;
            }
        }

        /// <summary>
        ///　点击物体
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnPointerClick(PointerEventData eventData)
        {
            // The click callback fires on any click, whatever the drag state. The owner may pass
            // null, in which case nothing happens.
            base.OnPointerClick(eventData);

            // 点击物体回调
            if (null != _clickItemCallback)
            {
                _clickItemCallback(xiguanType);
            }
        }

        #region 检测碰撞时使用，使用吸管挡住透明杯子

        /// <summary>
        /// 隐藏UI图
        /// </summary>
        public void HideImage()
        {
            // Only the Image component is toggled. The GameObject and its transform stay active,
            // so dragging keeps moving the icon while it is invisible.
            IconTransform.GetComponent<Image>().enabled = false;
        }

        /// <summary>
        /// 显示UI图
        /// </summary>
        public void ShowImahe()
        {
            IconTransform.GetComponent<Image>().enabled = true;
        }

        #endregion
    }
}
