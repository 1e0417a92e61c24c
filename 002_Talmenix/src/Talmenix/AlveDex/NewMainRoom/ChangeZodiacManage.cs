/*
 * Slides the zodiac buttons in from one button-height below and sends each press to
 * AddressManage.SetZodiac, whose check uses the button's name as the animal.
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
    public class ChangeZodiacManage : MonoBehaviour
    {
        public List<Sprite> _spriteList = new List<Sprite>();
        public List<Button> changeList = new List<Button>();
        public string[] _zodiacList = new string[12] { "鼠", "牛", "虎", "兔", "龙", "蛇", "马", "羊", "猴", "鸡", "狗", "猪" };
        private float _startY;
        private float _hideY;

        void Awake()
        {
            // The rest and hidden heights come from the first button alone, so Awake throws on an
            // empty list.
            var rd = changeList[0].GetRectTransform();
            _startY = rd.anchoredPosition.y;
            _hideY = rd.anchoredPosition.y - rd.sizeDelta.y;

            for (int i = 0; i < changeList.Count; i++)
            {
                var btn = changeList[i];
                changeList[i].onClick.AddListener(() =>
                {
                    AddressManage.Instance.SetZodiac(btn.gameObject);
                });
            }
        }

        public void Show()
        {
            for (int i = 0; i < changeList.Count; i++)
            {
                var rt = changeList[i].GetRectTransform();
                // Snapping to the hidden height first makes every Show replay the full 0.2 s rise.
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, _hideY);
                rt.DOAnchorPosY(_startY, 0.2f);
            }
        }
    }
}
