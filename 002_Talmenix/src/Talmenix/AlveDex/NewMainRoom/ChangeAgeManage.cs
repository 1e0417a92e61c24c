/*
 * Slides the age buttons up into place and forwards each press to AddressManage.SetAge with the
 * pressed button's GameObject.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
using Talmenix.Alvedex.NewMainRoom;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class ChangeAgeManage : MonoBehaviour
    {
        public List<Button> changeList = new List<Button>();

        private float _startY;
        private float _hideY;

        void Awake()
        {
            // Uses the first button's height and position for all buttons, so the list must be
            // non-empty; hidden means one button-height below rest.
            var rd = changeList[0].GetRectTransform();
            _startY = rd.anchoredPosition.y;
            _hideY = rd.anchoredPosition.y - rd.sizeDelta.y;

            for (int i = 0; i < changeList.Count; i++)
            {
                // Copied on each pass so each listener keeps its own button instead of sharing the
                // loop index.
                var btn = changeList[i];
                changeList[i].onClick.AddListener(() =>
                {
                    AddressManage.Instance.SetAge(btn.gameObject);
                });
            }
        }

        public void Show()
        {
            for (int i = 0; i < changeList.Count; i++)
            {
                var rt = changeList[i].GetRectTransform();
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, _hideY);
                rt.DOAnchorPosY(_startY, 0.2f);
            }
        }
    }
}
