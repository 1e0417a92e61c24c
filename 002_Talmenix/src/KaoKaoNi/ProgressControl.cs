/*
 * Draws both sides' progress bars, head icons and the trophy for the quiz. UpdateQIQIProgress and
 * UpdateDMWProgress run one timed chain: a tail flies from the chosen option to the level's grid
 * cell, then the head and fill move. MoveEnd then either calls the stored callback (the next
 * question) or, after a win, waits for GetJiangBei to fly the trophy. _complete, _tween and _win
 * are shared by both sides, so only the latest call's callback is kept. The bulb is a separate
 * display set by ChangeBulbState.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

namespace KaoKaoNi
{
    public class ProgressControl : Talmenix.Alvedex.Singleton<ProgressControl>
    {
        [Header("奇奇进度条")]
        public Image _qiqiProgress;
        /// <summary>
        /// The bar and head lists are indexed by level, 0 to 8, so they need nine entries. The tail
        /// end lists are indexed by level-1, so they need eight.
        /// </summary>
        [Header("奇奇进度条不同关卡值")]
        public List<float> _qiqiProgressList = new List<float>();
        [Header("奇奇头像")]
        public RectTransform _qiqiHead;
        [Header("奇奇头像不同关卡位置值")]
        public List<float> _qiqiHeadList = new List<float>();
        [Header("大魔王进度条")]
        public Image _dmwProgress;
        [Header("大魔王进度条不同关卡值")]
        public List<float> _dmwProgressList = new List<float>();
        [Header("大魔王头像")]
        public RectTransform _dmwHead;
        [Header("大魔王头像不同关卡位置值")]
        public List<float> _dmwHeadList = new List<float>();
        /// <summary>
        /// Cached in Start so resets move the heads only along x.
        /// </summary>
        private float _qiqiHeadY;
        private float _dmwHeadY;

        [Header("拖尾点亮特效")]
        public GameObject _tailEffect;
        [Header("格子点亮特效")]
        public GameObject _gridEffect;
        [Header("拖尾奇奇起始点")]
        public Vector3 _qiqiTailStartPosition;
        [Header("拖尾大魔王起始点")]
        public Vector3 _dmwTailStartPosition;

        [Header("奇奇拖尾结束点列表")]
        public List<Vector3> _qiqiTailEndPositionList = new List<Vector3>();
        [Header("大魔王拖尾结束点列表")]
        public List<Vector3> _dmwTailEndPositionList = new List<Vector3>();

        [Header("奖杯Canvas")]
        public Canvas _jiangBeiCanvas;
        [Header("奖杯特效")]
        public GameObject _jiangBeiEffect;
        [Header("奖杯开始位置")]
        public Vector3 _jiangBeiStartPosition;
        [Header("奇奇奖杯位置")]
        public Vector3 _qiqiJiangBeiPosition;
        [Header("大魔王奖杯位置")]
        public Vector3 _dmwJiangBeiPosition;

        [Header("灯泡")]
        public Transform _bulb;
        [Header("奇奇进度条特效")]
        public GameObject _qiqiProgressEffect;
        [Header("大魔王进度条特效")]
        public GameObject _dmwProgressEffect;
        private Image _bulbFill;
        private GameObject _bulbLight;

        void Start()
        {
            _qiqiHeadY = _qiqiHead.anchoredPosition.y;
            _dmwHeadY = _dmwHead.anchoredPosition.y;
            _qiqiHead.GetComponent<Move1>().StartMove();
            _dmwHead.GetComponent<Move1>().StartMove();
            // The bulb must have children named "填满" and "点亮", or Start throws here.
            _bulbFill = _bulb.Find("填满").GetComponent<Image>();
            _bulbLight = _bulb.Find("点亮").gameObject;
        }

        /// <summary>
        /// Holds one callback for both sides and GetJiangBei; each call replaces it.
        /// </summary>
        private System.Action _complete;

        /// <summary>
        /// Holds the single running fill tween. A new update kills it, and since Kill does not run
        /// OnComplete, the old MoveEnd and its callback are dropped.
        /// </summary>
        private Tween _tween;

        public void UpdateQIQIProgress(int level, System.Action complete = null)
        {
            if (_tween != null)
            {
                _tween.Kill();
            }
            _complete = complete;
            _tailEffect.SetActive(false);
            _gridEffect.SetActive(false);
            // Level 0 is an instant reset of this bar plus the trophy, both bar effects and _win.
            if (level == 0)
            {
                _qiqiProgress.fillAmount = _qiqiProgressList[0];
                _qiqiHead.anchoredPosition = new Vector2(_qiqiHeadList[0], _qiqiHeadY);
                _jiangBeiCanvas.transform.localPosition = _jiangBeiStartPosition;
                _jiangBeiCanvas.gameObject.SetActive(true);
                _qiqiProgressEffect.SetActive(false);
                _dmwProgressEffect.SetActive(false);
                _jiangBeiEffect.SetActive(false);
                _win = 0;
            }
            else
            {
                // Must match AnswerTitleControl._winLevel. Only here does _win change, which stops
                // MoveEnd calling back.
                if (level == 8)
                {
                    _win = 1;
                }
                _tailEffect.transform.position = OptionsControl.Instance._rightOption.transform.position;
                _tailEffect.SetActive(true);
                // The tail flies 0.5 s to the level's grid cell. After 0.2 s the grid lights, and
                // after 0.3 s more the head and fill move for 0.8 s. The grid turns off 1 s after
                // that.
                _tailEffect.transform.DOLocalMove(_qiqiTailEndPositionList[level - 1], 0.5f).OnComplete(() =>
                 {
                     _qiqiProgressEffect.SetActive(true);
                     this.InvokeWaitForSeconds(() =>
                      {
                          _tailEffect.SetActive(false);
                          _gridEffect.SetActive(true);
                          _gridEffect.transform.localPosition = _qiqiTailEndPositionList[level - 1];
                          this.InvokeWaitForSeconds(() =>
                           {
                               this.InvokeWaitForSeconds(() =>
                                {
                                    _gridEffect.SetActive(false);
                                }, 1f);
                               _qiqiHead.DOLocalMoveX(_qiqiHeadList[level], 0.8f).SetEase(Ease.Linear);
                               float number = _qiqiProgress.fillAmount;
                               // The fill is tweened on a local float and copied into fillAmount
                               // on each update, from its current value to the level's target.
                               _tween = DOTween.To(() =>
                                         {
                                             return number;
                                         }, x =>
                                         {
                                             number = x;
                                         }, _qiqiProgressList[level], 0.8f).SetEase(Ease.Linear).OnUpdate(() =>
                                {
                                    UpdateQiQiProgress(number);
                                }).OnComplete(MoveEnd);
                           }, 0.3f);
                      }, 0.2f);
                 });
            }
        }

        private void UpdateQiQiProgress(float num)
        {
            _qiqiProgress.fillAmount = num;
        }

        public void UpdateDMWProgress(int level, System.Action complete = null)
        {
            _complete = complete;
            if (_tween != null)
            {
                _tween.Kill();
            }
            // The villain's level 0 resets only its own bar and head. The trophy and _win reset
            // only through UpdateQIQIProgress(0).
            if (level == 0)
            {
                _dmwProgress.fillAmount = _dmwProgressList[0];
                _dmwHead.anchoredPosition = new Vector2(_dmwHeadList[0], _dmwHeadY);
            }
            else
            {
                if (level == 8)
                {
                    _win = 2;
                }
                _tailEffect.transform.position = OptionsControl.Instance._rightOption.transform.position;
                _tailEffect.SetActive(true);
                _tailEffect.transform.DOLocalMove(_dmwTailEndPositionList[level - 1], 0.5f).OnComplete(() =>
                {
                    _dmwProgressEffect.SetActive(true);
                    this.InvokeWaitForSeconds(() =>
                    {
                        _tailEffect.SetActive(false);
                        _gridEffect.SetActive(true);
                        _gridEffect.transform.localPosition = _dmwTailEndPositionList[level - 1];
                        this.InvokeWaitForSeconds(() =>
                        {
                            this.InvokeWaitForSeconds(() =>
                            {
                                _gridEffect.SetActive(false);
                            }, 1f);
                            _dmwHead.DOLocalMoveX(_dmwHeadList[level], 0.8f).SetEase(Ease.Linear);
                            float number = _dmwProgress.fillAmount;
                            _tween = DOTween.To(() =>
                                      {
                                          return number;
                                      }, x =>
                                      {
                                          number = x;
                                      }, _dmwProgressList[level], 0.8f).SetEase(Ease.Linear).OnUpdate(() =>
                                 {
                                     UpdateDMWProgress(number);
                                 }).OnComplete(MoveEnd);
                        }, 0.3f);
                    }, 0.2f);
                });
            }
        }

        private void UpdateDMWProgress(float num)
        {
            _dmwProgress.fillAmount = num;
        }

        private int _win = 0;
        //0：普通 1：奇奇胜 2：大魔王胜
        private void MoveEnd()
        {
            this.InvokeWaitForSeconds(() =>
            {
                _dmwProgressEffect.SetActive(false);
                _qiqiProgressEffect.SetActive(false);
            }, 1f);
            _tween = null;
            // With no winner the stored callback runs, and for the quiz that shows the next
            // question.
            if (_win == 0)
            {
                if (_complete != null)
                {
                    _complete();
                }
            }
            else
            {
                // After a win only the trophy effect turns on. The flight waits for GetJiangBei.
                _jiangBeiEffect.SetActive(true);
            }
        }

        /// <summary>
        /// Stores complete, then after 0.8 s flies the trophy for 1.5 s to the winner's side. With
        /// _win at 0 nothing moves and complete is never called.
        /// </summary>
        public void GetJiangBei(System.Action complete)
        {
            _complete = complete;
            _jiangBeiEffect.SetActive(true);
            if (_win == 1)
            {
                this.InvokeWaitForSeconds(() =>
                {
                    _jiangBeiCanvas.transform.DOLocalMove(_qiqiJiangBeiPosition, 1.5f).SetEase(Ease.Linear).OnComplete(JiangBeiArrive);
                }, 0.8f);
            }
            else if (_win == 2)
            {
                this.InvokeWaitForSeconds(() =>
                {
                    _jiangBeiCanvas.transform.DOLocalMove(_dmwJiangBeiPosition, 1.5f).SetEase(Ease.Linear).OnComplete(JiangBeiArrive);
                }, 0.8f);
            }
        }

        /// <summary>
        /// Invokes whichever callback GetJiangBei stored last, End for the quiz.
        /// </summary>
        private void JiangBeiArrive()
        {
            _jiangBeiCanvas.gameObject.SetActive(false);
            _jiangBeiEffect.SetActive(false);
            _complete();
        }

        /// <summary>
        /// A fill of 0 hides the bulb and its light. Any other value shows the bulb at that fill.
        /// For example, 0.5 shows it half filled.
        /// </summary>
        public void ChangeBulbState(float fill = 0)
        {
            if (fill == 0)
            {
                _bulb.gameObject.SetActive(false);
                _bulbLight.SetActive(false);
            }
            else
            {
                _bulb.gameObject.SetActive(true);
                _bulbFill.fillAmount = fill;
                // Only an exact 1 turns the light on.
                if (fill == 1)
                {
                    _bulbLight.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Hides the trophy and its effect at once, with no flight and no callback.
        /// </summary>
        public void GetJiangBei()
        {
            _jiangBeiCanvas.gameObject.SetActive(false);
            _jiangBeiEffect.SetActive(false);
        }

        /// <summary>
        /// Kills the fill tween and the tail move, so MoveEnd and its callback do not run. Head
        /// moves are not killed here.
        /// </summary>
        public void BackMap()
        {
            // Cancels the pending waits too, such as grid hiding and the trophy flight delay.
            _tailEffect.transform.DOKill();
            if (_tween != null)
            {
                _tween.Kill();
                _tween = null;
            }
            _jiangBeiEffect.SetActive(false);
            this.CancleInvokeAllWait();
        }
    }
}
