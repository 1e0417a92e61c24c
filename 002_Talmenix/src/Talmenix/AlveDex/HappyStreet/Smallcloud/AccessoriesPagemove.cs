/*
 * Scrolls a vertical list of UI items endlessly by tweening this RectTransform's anchored Y with
 * DOTween and moving children from one end of the sibling order to the other. ScrollPage and
 * enableScolle each start a tween and hold IsMoving true until it completes, so a request made
 * during a move is dropped. Update runs each frame and recycles one child for every item step the
 * position has passed beyond topBound or bottomBound, shifting both bounds by that step.
 */
using DG.Tweening;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class AccessoriesPagemove : MonoBehaviour
    {
        private RectTransform rectTrans;
        private float originY;
        private Canvas canvas;

        private float contentHeight;
        private float displayHeight;

        public float gap = 10f;
        public float pageSize = 3;

        float topBound;

        float bottomBound;

        Vector2 dragStartPos;

        float itemHeight;

        public bool IsMoving { get; private set; }
        void Start()
        {
            rectTrans = GetComponent<RectTransform>();
            var parent = rectTrans.parent as RectTransform;
            displayHeight = parent.sizeDelta.y;
            canvas = GetComponentInParent<Canvas>();
            if (rectTrans.childCount > 0)
            {
                // Item height is fixed at 147 when there are children; with the default gap of 10
                // one item step is 157.
                itemHeight = 147;
            }
            contentHeight = rectTrans.childCount * (itemHeight + gap);
            topBound = -236f;
            bottomBound = 235;
            originY = rectTrans.anchoredPosition.y;


        }

        //运动完成回调
        public void enableScolle(int dirction,TweenCallback tween)//1 向下拖动 -1向上拖动
        {
            if (IsMoving)
            {
                return;
            }

            // With the default sizes this is 3 × (147 + 10) = 471, doubled below to 942 per call:
            // upward for a positive direction, downward otherwise.
            float offset = pageSize * (itemHeight + gap);
            offset = offset * (dirction > 0 ? 2 : -2);
            IsMoving = true;
            // The third argument snaps the value to whole numbers, OutBack overshoots slightly
            // before settling, and the caller's callback runs only after IsMoving is cleared.
            rectTrans.DOAnchorPosY(rectTrans.anchoredPosition.y + offset, 1.5f, true)
                .OnComplete(() =>
                {
                    IsMoving = false;
                    tween();
                })
                .SetEase(Ease.OutBack);
        }

        public void ScrollPage(int dirction, float duraction = 0.5f)
        {
            if (IsMoving) { return; }
            float offset = pageSize * (itemHeight + gap);
            offset = offset * (dirction > 0 ? 1 : -1);
            MoveSmoothly(rectTrans.anchoredPosition.y + offset, duraction);
        }

        private void MoveSmoothly(float targVal, float duration)
        {
            IsMoving = true;
            rectTrans.DOAnchorPosY(targVal, duration, true)
                .OnComplete(() =>
                {
                    IsMoving = false;
                })
                .SetEase(Ease.Linear);
        }

        void Update()
        {
            // Example with pivot 0.5: at Y = -300 the last child becomes index 0 at 236 + 73.5 +
            // 10 = 319.5, both bounds drop by 157 to -393 and 78, and the loop ends because -300
            // is no longer below -393.
            while(rectTrans.anchoredPosition.y < topBound)
            {
                var child = rectTrans.GetChild(rectTrans.childCount - 1) as RectTransform;
                child.SetSiblingIndex(0);
                child.anchoredPosition = new Vector2(child.anchoredPosition.x, -topBound  + itemHeight * child.pivot.y + gap);
                topBound -= (itemHeight + gap);
                bottomBound -= (itemHeight + gap);
            }


            // Mirror of the loop above: the first child is sent to the end and placed below the
            // display height, and both bounds rise by one step until the position is under
            // bottomBound.
            while (rectTrans.anchoredPosition.y >= bottomBound)
            {
                var child = rectTrans.GetChild(0) as RectTransform;
                child.SetSiblingIndex(rectTrans.childCount - 1);
                child.anchoredPosition = new Vector2(child.anchoredPosition.x, -bottomBound - displayHeight + itemHeight * child.pivot.y);
                topBound += (itemHeight + gap);
                bottomBound += (itemHeight + gap);
            }
        }
    }
}
