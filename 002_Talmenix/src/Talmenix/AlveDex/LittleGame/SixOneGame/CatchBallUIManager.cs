/*
 * Counts catches on a progress bar and a marker that steps along it. OnTakeBall flies a ball
 * effect from the catcher's screen position to the marker. OnChangeUIEffect then shows the next
 * number child and fills the bar one step, and on the twentieth catch it calls the given action
 * 1.5 s later. Start measures the step width and collects up to 20 children of countShow as the
 * numbers; InitData returns everything to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 接球数UI管理器
    /// </summary>
    public class CatchBallUIManager : MonoBehaviour
    {
        /// <summary>
        /// UI相机
        /// </summary>
        public Camera UIcamera;
        /// <summary>
        /// 加分效果
        /// </summary>
        public GameObject effectGetScore;
        /// <summary>
        /// 加分光效
        /// </summary>
        public GameObject effectHitShine;
        /// <summary>
        /// 钉进框特效
        /// </summary>
        public GameObject ballNailEffect;
        /// <summary>
        /// 进度条
        /// </summary>
        public Image imageProgerss;
        /// <summary>
        /// 显示块
        /// </summary>
        public RectTransform countShow;
        private Vector3 _oriProgressLocalPosition;
        /// <summary>
        /// Catches so far; objNumbers[_ballCount - 1] is the number currently shown.
        /// </summary>
        private int _ballCount = 0;
        private GameObject[] objNumbers = new GameObject[20];
        /// <summary>
        /// There are 21 steps for 20 catches, so the bar ends at 20/21, about 0.95 full, when the
        /// round finishes.
        /// </summary>
        private float _maxCount = 21;
        private float _delta;

        public void InitData()
        {
            countShow.localPosition = _oriProgressLocalPosition;
            countShow.gameObject.SetActive(false);
            imageProgerss.fillAmount = 0f;
            if (_ballCount != 0)
            {
                // Only the last shown number is active, so hiding it clears the display.
                objNumbers[_ballCount - 1].SetActive(false);
            }
            _ballCount = 0;
        }

        void Start()
        {
            // _delta is one step, so a 420-wide bar gives 20. The marker starts one step left of
            // its placed position and moves right one step per catch.
            _delta = imageProgerss.GetComponent<RectTransform>().rect.width / _maxCount;
            countShow.localPosition = countShow.localPosition - new Vector3(_delta, 0, 0);
            _oriProgressLocalPosition = countShow.localPosition;
            int i = 0;
            foreach (RectTransform transform in countShow)
            {
                if (i == 20)
                {
                    return;
                }
                objNumbers[i] = transform.gameObject;
                i++;
            }
        }
        /// <summary>
        /// 球动画钉进
        /// </summary>
        public void OnTakeBall(Action action)
        {
            // The catcher's world position goes through screen space into the UI camera's world,
            // and the screen depth is reused as the distance from the UI camera.
            Vector3 oriPoint = Camera.main.WorldToScreenPoint(SOMonoSingleton<CatchBallManager>.Ins.qiControl.transform.position);
            Vector3 endPoint = this.UIcamera.ScreenToWorldPoint(oriPoint);
            this.ballNailEffect.transform.position = new Vector3(endPoint.x, endPoint.y, endPoint.z);
            this.ballNailEffect.SetActive(true);
            ballNailEffect.transform.DOMove(countShow.position, 0.5f).OnComplete(() =>
            {
                this.ballNailEffect.SetActive(false);
                OnChangeUIEffect(action);
            });
        }
        /// <summary>
        /// 改变包括球状体等UI
        /// </summary>
        public void OnChangeUIEffect(Action action)
        {
            // After 20 catches further calls do nothing, so objNumbers[20] is never indexed.
            if (_ballCount > this._maxCount - 2)
            {
                return;
            }
            countShow.gameObject.SetActive(true);
            effectGetScore.SetActive(true);
            effectHitShine.SetActive(true);
            StartCoroutine(WaitEffectEnd(1.5f));
            if (_ballCount > 0)
            {
                this.objNumbers[this._ballCount - 1].SetActive(false);
            }
            objNumbers[this._ballCount].SetActive(true);
            _ballCount++;
            // An int divided by a float gives a fraction, so 7 catches fill 7/21 = 0.333.
            imageProgerss.fillAmount = _ballCount / _maxCount;
            countShow.localPosition = countShow.localPosition + new Vector3(_delta, 0, 0);
            // At exactly 20 the finish action is scheduled; the manager passes its
            // OnFinishCurrentGame here.
            if (_ballCount == _maxCount - 1)
            {
                StartCoroutine(WaitTimeToMask(1.5f, action));
            }
        }

        IEnumerator WaitEffectEnd(float time)
        {
            yield return new WaitForSeconds(time);
            effectGetScore.SetActive(false);
            effectHitShine.SetActive(false);
        }

        IEnumerator WaitTimeToMask(float time, Action action)
        {
            yield return new WaitForSeconds(time);
            action();
        }
    }
}
