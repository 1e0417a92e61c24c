/*
 * Runs the catch-ball round: a guided opening, a three-step countdown, then a loop in which the
 * thrower runs to a point and throws while the player moves the catcher to the marked landing
 * spot. OnJudgeIsFire is the hub. During the guide it waits for the catcher to reach the spot;
 * otherwise it starts a throw, which fires the ball and then walks the thrower to the next point.
 * The ball's CatchSuccess or CatchFail waits, re-arms _isFire and calls back in. After three
 * guided throws the real round starts, and the UI manager calls OnFinishCurrentGame when the count
 * is full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 创建管理器
    /// </summary>
    public class CatchBallManager : SOMonoSingleton<CatchBallManager>
    {
        /// <summary>
        /// 全屏遮罩图
        /// </summary>
        public GameObject maskBg;
        /// <summary>
        /// 游戏UI
        /// </summary>
        public GameObject BGUI;
        /// <summary>
        /// 全屏遮罩图Rect
        /// </summary>
        public RectTransform maskRect;
        /// <summary>
        /// 结束时反馈动画播放器
        /// </summary>
        public Animator endAnimator;
        /// <summary>
        /// 未接到球效果
        /// </summary>
        public GameObject QiMissBallEffect;

        #region 定义抛掷点，目标点，创建对象，定义物体组
        /// <summary>
        /// 球初始化位置
        /// </summary>
        public Transform InitPositionAll;
        /// <summary>
        /// 球结束点
        /// </summary>
        public Transform EndPositionAll;
        /// <summary>
        /// 创建对象
        /// </summary>
        public GameObject objGuangQuan;

        private Vector3 oriPosition;
        /// <summary>
        /// 抛掷点目标点组
        /// </summary>
        public CatchBallData[] catchBallData = new CatchBallData[10];
        /// <summary>
        /// 球控制器
        /// </summary>
        public CatchBallBallControl ballControl;
        /// <summary>
        /// 妙妙控制器
        /// </summary>
        public CatchBallMiaoControl miaoControl;
        /// <summary>
        /// 奇奇控制器
        /// </summary>
        public CatchBallQiControl qiControl;
        /// <summary>
        /// 效果控制器
        /// </summary>
        public CatchBallEffectControl effectControl;
        /// <summary>
        /// UI管理器
        /// </summary>
        public CatchBallUIManager uiManager;
        #endregion

        #region 游戏流程转换参数
        /// <summary>
        /// 当前点id
        /// </summary>
        private int _currentIndex;
        /// <summary>
        /// 是否可以投掷
        /// </summary>
        private bool _isFire = true;
        /// <summary>
        /// 飞行时间
        /// </summary>
        private float _flyingTime = 1.5f;
        /// <summary>
        /// 显示引导TRUE
        /// </summary>
        private bool _isGuid = true;
        /// <summary>
        /// 引导中
        /// </summary>
        private bool _isInGuideing = true;
        /// <summary>
        /// 奇奇移动速度
        /// </summary>
        private float _qiSpeed = 2f;
        /// <summary>
        /// 游戏流程参数判断
        /// </summary>
        public GameObject TouchAreaGuid;
        /// <summary>
        /// 游戏流程参数判断
        /// </summary>
        public GameObject TouchAreaAll;
        /// <summary>
        /// 游戏流程参数判断
        /// </summary>
        public GameObject HandTip;
        /// <summary>
        /// 游戏是否到达规定
        /// </summary>
        public bool IsArrive = false;
        #endregion

        #region 倒计时

        /// <summary>
        /// 进度条位置
        /// </summary>
        public RectTransform TimeShow;
        /// <summary>
        /// 进度条
        /// </summary>
        public Image timeImage;
        /// <summary>
        /// 倒计时图片
        /// </summary>
        public Sprite[] sprites;
        #endregion
        #region 结束半部分代码
        /// <summary>
        ///结束反馈
        /// </summary>
        public static bool ISGUIDOVER = false;

        /// <summary>
        /// Pause after a catch before the next throw; a miss waits 0.8 s less, that is 0.7 s.
        /// </summary>
        private float _waitingTime = 1.5f;
        #endregion
        void Start()
        {

            #region 撤销
            // Halves the catcher speed used by OnJudgeDistance to 1 unit per second, so
            // consecutive landing spots must lie less than 1.5 units apart for a 1.5 s flight.
            _qiSpeed = _qiSpeed / 2;
            #endregion
            int i = 0;
            #region 球初始位置和结束位置获取
            // Iterating a Transform visits its direct children in order; the i-th child supplies
            // the i-th start point.
            foreach (Transform initTransform in InitPositionAll)
            {
                // Extra child transforms beyond the array length are ignored.
                if (i > catchBallData.Length - 1)
                {
                    break;
                }
                catchBallData[i].InitPosition = initTransform.position;
                i++;
            }
            int j = 0;
            foreach (Transform endTransform in EndPositionAll)
            {
                if (j > catchBallData.Length - 1)
                {
                    return;
                }
                catchBallData[j].EndPosition = endTransform.position;
                j++;
            }
            #endregion
        }
        /// <summary>
        /// 开启引导
        /// </summary>
        public void StartGuid()
        {
            // Resets the guide: the catcher stays frozen until the thrower reaches the first
            // point, and the tip count restarts so JudgeGuiTimeEnd counts three fresh guided
            // throws.
            _isGuid = true;
            _isInGuideing = true;
            IsArrive = false;
            this.qiControl.IsCanMove = false;
            _guideTipCount = 0;
            BGUI.SetActive(false);
            this.maskRect.gameObject.SetActive(false);
            TimeShow.gameObject.SetActive(false);
            _currentIndex = 0;
            _isFire = true;
            // StopAllCoroutines cancels pending waits on this component only; DOTween tweens
            // already running are not stopped by it.
            StopAllCoroutines();

            this.miaoControl.transform.position = Vector3.zero;
            this.qiControl.transform.position = new Vector3(0, 0, -4f);
            // A tween from the current position to itself serves as a 0.5 s delay before the
            // thrower walks to point 0 and then calls OnJudgeIsFire.
            this.transform.DOMove(this.transform.position, 0.5f).OnComplete(() =>
            {
                this.miaoControl.OnTakeMove(catchBallData[0].InitPosition, catchBallData[0].EndPosition, OnJudgeIsFire);
            });
        }

        /// <summary>
        /// 自由开启小游戏
        /// </summary>
        public void StartCurrentGame()
        {
            this.InitData();
        }
        /// <summary>
        /// 总体初始化数据
        /// </summary>
        private void InitData()
        {
            // IsArrive is set true so that, if _isGuid is still true, the first OnJudgeIsFire
            // takes the arrived path of the guide branch, hides the tips, clears _isGuid and goes
            // straight to a throw.
            TouchAreaAll.SetActive(false);
            _isInGuideing = false;
            _guideTipCount = 0;
            IsArrive = true;
            BGUI.SetActive(true);
            TimeShow.gameObject.SetActive(true);
            qiControl.gameObject.SetActive(true);
            miaoControl.gameObject.SetActive(true);
            uiManager.gameObject.SetActive(true);
            maskRect.gameObject.SetActive(false);
            endAnimator.gameObject.SetActive(false);
            StopAllCoroutines();
            #region 清空动画
            this.uiManager.InitData();
            qiControl.InitData();
            miaoControl.InitData();
            ballControl.InitData();
            #endregion
            #region 游戏开始判断初始化
            _currentIndex = 0;
            _isFire = true;
            // Moves the landing marker objGuangQuan to local x = -10 until the first throw places
            // it.
            this.objGuangQuan.transform.localPosition = new Vector3(-10f, 0f, 0f);
            #endregion
            #region 动画表现
            StopAllCoroutines();
            maskBg.SetActive(true);
            // Countdown: sprites[0], [1] and [2] each shrink from full to 1/1.5 scale over 1 s,
            // with an instant reset to full scale between them, so sprites needs at least three
            // entries. The countdown takes 3 s, plus a 0.5 s delay before the thrower moves.
            timeImage.sprite = sprites[0];
            TimeShow.gameObject.SetActive(true);
            TimeShow.DOScale(Vector3.one / 1.5f, 1).OnComplete(() =>
            {
                this.timeImage.sprite = sprites[1];
                TimeShow.DOScale(Vector3.one, 0);
                TimeShow.DOScale(Vector3.one / 1.5f, 1).OnComplete(() =>
                {
                    this.timeImage.sprite = sprites[2];
                    TimeShow.DOScale(Vector3.one, 0);
                    TimeShow.DOScale(Vector3.one / 1.5f, 1).OnComplete(() =>
                    {
                        this.maskBg.SetActive(false);
                        TimeShow.gameObject.SetActive(false);
                        this.transform.DOMove(this.transform.position, 0.5f).OnComplete(() =>
                        {
                            this.miaoControl.OnTakeMove(catchBallData[0].InitPosition, catchBallData[0].EndPosition, OnJudgeIsFire);
                            TouchAreaAll.SetActive(true);
                        });
                    });
                });
            });
            #endregion




        }
        #region 引导流程
        /// <summary>
        /// 引导流程判断方法
        /// </summary>
        private void JudgeGuiTimeEnd()
        {
            // Called only from WaitTimeToThrow during the guide. SendFireMsg raises _guideTipCount
            // on each throw, so the result of the third guided throw ends the guide whether it was
            // caught or missed.
            if (!_isInGuideing)
            {
                return;
            }
            if (this._guideTipCount >= 3)
            {
                ISGUIDOVER = true;
                // StartCurrentGame clears _isInGuideing, so later throw results go straight to
                // OnJudgeIsFire.
                StartCurrentGame();
                //这里引导表现
                this.maskRect.DOSizeDelta(new Vector2(3000, 3000), 0.5f).OnComplete(() =>
                {
                });
            }
            else
            {
                // Fewer than three throws so far: throw again from the point OnJudgeNextInitPoint
                // already chose.
                OnJudgeIsFire();
            }
        }
        #endregion
        /// <summary>
        /// 执行游戏动作
        /// </summary>
        public void OnJudgeIsFire()
        {
            // Entered after each thrower move and after each catch result. In the guide before
            // arrival it enables the catcher, marks end point 0 and shows the hand tip, then
            // returns and waits for CatchBallTipTrigger to set IsArrive and call back.
            if (_isGuid)
            {
                Debug.Log("引导流程，UI图标显示");
                if (!IsArrive)
                {
                    this.qiControl.IsCanMove = true;
                    objGuangQuan.transform.position = this.catchBallData[0].EndPosition + new Vector3(0, 0.008f, 0);
                    HandTip.SetActive(true);
                    TouchAreaGuid.SetActive(true);
                    return;
                }
                else
                {
                    Debug.Log("角色移动到指定位置，销毁提示");
                    HandTip.SetActive(false);
                    TouchAreaGuid.SetActive(false);
                    // Clearing _isGuid before recursing makes the second call take the _isFire
                    // branch and throw.
                    _isGuid = false;
                    TouchAreaAll.SetActive(true);
                    OnJudgeIsFire();
                }
            }
            else if (_isFire)
            {
                // _isFire drops before the throw so a repeated call cannot start a second one;
                // only WaitTimeToThrow sets it back.
                _isFire = false;
                this.miaoControl.OnTakeThrow(SendFireMsg, OnJudgeNextInitPoint);
            }
            if (_isFire)
            {
                _isFire = false;
                this.miaoControl.OnTakeThrow(SendFireMsg, OnJudgeNextInitPoint);
            }
        }
        int _guideTipCount = 0;
        /// <summary>
        /// 发动投掷动作
        /// </summary>
        private void SendFireMsg()
        {
            // Runs 0.45 s into the throw (via CatchBallMiaoControl.WaitTime). It launches the ball
            // from the current point over _flyingTime and puts the marker 0.008 above that landing
            // point.
            _guideTipCount++;
            this.ballControl.OnTakeMsgFire(catchBallData[_currentIndex].InitPosition, catchBallData[_currentIndex].EndPosition, _flyingTime);
            objGuangQuan.transform.position = this.catchBallData[_currentIndex].EndPosition + new Vector3(0, 0.008f, 0);
        }
        /// <summary>
        /// 判断妙妙下一个抛掷点
        /// </summary>
        public void OnJudgeNextInitPoint()
        {
            // Draws a random index that is neither the current one nor its 4/5 partner, and
            // accepts it only if the catcher can cover the gap between the two end points within
            // the flight time; otherwise it calls itself to draw again. It runs 0.15 s after
            // launch, so the thrower walks on while the ball flies. The move has no callback, so
            // the next throw comes from WaitTimeToThrow.
            Vector3 currentEndPosition = catchBallData[_currentIndex].EndPosition;
            // Random.Range with int bounds excludes the upper bound, so only indices 0 to 5 come
            // up.
            int nextIndex = UnityEngine.Random.Range(0, 6);
            while (nextIndex == _currentIndex || OnJudgeSameEnd(nextIndex, _currentIndex))
            {
                nextIndex = UnityEngine.Random.Range(0, 6);
            }
            // With _qiSpeed at 1 and a 1.5 s flight, end points 1.2 apart take 1.2 s and are
            // accepted, while points 2 apart take 2 s and force a redraw.
            if (OnJudgeDistance(currentEndPosition, catchBallData[nextIndex].EndPosition, _flyingTime))
            {
                _currentIndex = nextIndex;
                Debug.Log("妙妙下一个位置点index为：" + _currentIndex);
                this.transform.DOMove(this.transform.position, 0.3f).OnComplete(() =>
                {
                    this.miaoControl.OnTakeMove(catchBallData[_currentIndex].InitPosition, catchBallData[_currentIndex].EndPosition);
                });
            }
            else
            {
                OnJudgeNextInitPoint();
            }
        }
        /// <summary>
        /// 判断两个点是否重合
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        bool OnJudgeSameEnd(int a, int b)
        {
            // Entries 4 and 5 are treated as sharing a landing spot, so the thrower never goes
            // directly from one to the other.
            if (a == 4 && b == 5)
            {
                return true;
            }
            if (a == 5 && b == 4)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断是否到达
        /// </summary>
        /// <param name="currentPosition"></param>
        /// <param name="targetPosition"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool OnJudgeDistance(Vector3 currentPosition, Vector3 targetPosition, float time)
        {
            // Returns true only when the straight-line time at _qiSpeed is strictly below time; an
            // equal time counts as too far.
            float distance = Vector3.Magnitude(currentPosition - targetPosition);
            float qiTime = distance / _qiSpeed;
            if (qiTime < time)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 接球成功
        /// </summary>
        public void CatchSuccess()
        {
            // Called by the ball on a trigger hit. It plays the catcher's catch, sends the score
            // ball to the UI, which calls OnFinishCurrentGame on the last catch, and waits 1.5 s
            // before the next throw.
            Debug.Log("成功");
            qiControl.OnTakeBall();
            uiManager.OnTakeBall(OnFinishCurrentGame);
            StartCoroutine(WaitTimeToThrow(_waitingTime));
        }
        /// <summary>
        /// 接球失败
        /// </summary>
        public void CatchFail()
        {
            Debug.Log("失败");
            // The miss effect stays on until WaitTimeToThrow hides it 0.7 s later.
            QiMissBallEffect.SetActive(true);
            StartCoroutine(WaitTimeToThrow(_waitingTime - 0.8f));
        }
        IEnumerator WaitTimeToThrow(float time)
        {
            yield return new WaitForSeconds(time);
            QiMissBallEffect.SetActive(false);
            _isFire = true;
            if (_isInGuideing)
            {
                JudgeGuiTimeEnd();
            }
            else
            {
                OnJudgeIsFire();
            }
        }

        /// <summary>
        /// 游戏结束反馈
        /// </summary>
        public void OnFinishCurrentGame()
        {
            // Hides the actors and UI, then runs the mask. The mask starts at 3000 and shrinks to
            // 0 in 0.5 s, the end animation appears while the main camera snaps to y = 1 with zero
            // rotation, and the mask grows back over 0.8 s. After a further 1.5 s it closes to 0
            // again.
            Debug.Log("游戏完成，触发完成反馈");
            StopAllCoroutines();
            maskRect.gameObject.SetActive(true);
            objGuangQuan.transform.localPosition = new Vector3(-10f, 0f, 0f);
            qiControl.gameObject.SetActive(false);
            miaoControl.gameObject.SetActive(false);
            uiManager.gameObject.SetActive(false);
            maskRect.sizeDelta = new Vector2(3000, 3000);
            this.maskRect.DOSizeDelta(new Vector2(0f, 0f), 0.5f).OnComplete(() =>
            {
                this.endAnimator.gameObject.SetActive(true);
                Camera.main.transform.DOMoveY(1, 0f);
                Camera.main.transform.DORotate(Vector3.zero, 0, RotateMode.Fast);
                this.maskRect.DOSizeDelta(new Vector2(3000, 3000), 0.8f).OnComplete(() =>
                 {
                     Debug.Log("反馈展示");
                     StartCoroutine(waitTime(1.5f));

                 });
            });
        }
        IEnumerator waitTime(float time)
        {
            // The end animation is hidden only once the mask has fully closed.
            yield return new WaitForSeconds(time);
            this.maskRect.DOSizeDelta(new Vector2(0f, 0f), 0.5f).OnComplete(() =>
            {
                this.endAnimator.gameObject.SetActive(false);
                Debug.Log("反馈时间结束，全黑遮罩，跳出互动");
            });
        }
    }
}
