using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 砸中数UI管理器: one counter child of countShow per hit, and the progress bar; the round is won when every
    /// child is shown.
    /// </summary>
    public class ThrowBallUIManager : MonoBehaviour
    {
        /// <summary>
        /// 加分效果
        /// </summary>
        public GameObject effectGetScore;
        /// <summary>
        /// 进度条
        /// </summary>
        public Image imageProgerss;
        /// <summary>
        /// 显示块
        /// </summary>
        public RectTransform countShow;

        private int _ballCount;

        public void InitData()
        {
            _ballCount = 0;
            imageProgerss.fillAmount = 0f;
            foreach (Transform number in countShow)
            {
                number.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 砸中一次
        /// </summary>
        public void OnGotBall(Action action)
        {
            if (_ballCount >= countShow.childCount)
            {
                return;
            }
            if (_ballCount > 0)
            {
                countShow.GetChild(_ballCount - 1).gameObject.SetActive(false);
            }
            countShow.GetChild(_ballCount).gameObject.SetActive(true);
            _ballCount++;
            imageProgerss.fillAmount = (float)_ballCount / countShow.childCount;
            effectGetScore.SetActive(true);
            StartCoroutine(WaitEffectEnd(_ballCount == countShow.childCount ? action : null));
        }

        IEnumerator WaitEffectEnd(Action action)
        {
            yield return new WaitForSeconds(1.5f);
            effectGetScore.SetActive(false);
            if (action != null)
            {
                action();
            }
        }
    }
}
