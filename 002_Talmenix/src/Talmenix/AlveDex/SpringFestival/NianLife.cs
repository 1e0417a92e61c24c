/*
 * Shows the Nian's remaining life as a set of child Image fills that shrink together on each hit.
 * NianController.Attacked calls Hit once per hit, and Win is called once the first image's fill is
 * almost empty. ChangeLiftTexture fades individual segments out at set points and restores them
 * all on Init.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.SpringFestival
{

    public class NianLife : Singleton<NianLife>
    {
        public int TotalHitCount = 12;
        private List<Image> _imageList = new List<Image>();//被分割的生命值图片
        private float _damage;

        private void Start()
        {
            // With TotalHitCount 12, each hit removes 1/12, about 0.0833, from every fill.
            _damage = 1f / TotalHitCount;
            foreach (Transform item in transform) //遍历所有生命值图片
            {
                _imageList.Add(item.GetComponent<Image>());//生命值先分开
            }
        }

        public void Init()
        {
            foreach (var image in _imageList) //生命值重置
            {
                image.fillAmount = 1f;
            }
            ChangeLiftTexture(0);
        }

        public void Hit()
        {
            foreach (var image in _imageList) //按照攻击次数递减显示的数量
            {
                image.fillAmount -= _damage;
            }

            // Float subtraction may leave a tiny remainder instead of exactly 0, so a 0.05
            // threshold is used. With 12 hits, 11 hits leave about 0.083, and the twelfth call
            // triggers Win.
            if (_imageList[0].fillAmount < 0.05f)
            {
                Singleton<PlayGameContrller>.Instance.Win();
            }
        }

        /// <summary>
        /// 更改生命值显示  显示配图
        /// </summary>
        /// <param name="num"></param>
        public void ChangeLiftTexture(int num)
        {
            switch (num)
            {
                case 0:
                    foreach (var item in _imageList)
                    {
                        item.color = Color.white;
                    }
                    break;
                case 1:
                    // Needs at least three children. Alpha fades to 0 over 0.5 s, while case 0
                    // puts every image back to opaque white at once.
                    _imageList[2].DOColor(new Color(1,1,1,0), 0.5f);
                    break;
                case 2:
                    _imageList[1].DOColor(new Color(1, 1, 1, 0), 0.5f);
                    break;
            }
        }
    }
}
