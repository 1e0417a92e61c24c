using System.Collections;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 扔球管理器: starts the round, counts a ball that meets Guo as a hit, and pulses the ball when the child waits
    /// too long to throw.
    /// </summary>
    public class ThrowBallManager : SOMonoSingleton<ThrowBallManager>
    {
        public ThrowBallBallManager ballManager;
        public ThrowBallGuoControl guoControl;
        public ThrowBallUIManager uiManager;
        /// <summary>
        /// 果的碰撞体
        /// </summary>
        public Collider guoCollider;
        /// <summary>
        /// 结束反馈
        /// </summary>
        public GameObject endEffect;

        /// <summary>
        /// True from the press on the ball until the next ball is ready.
        /// </summary>
        public bool IsFire;

        private float _tipTime = 5f;
        private Coroutine _tipCoroutine;
        private bool _isOver;

        /// <summary>
        /// The round starts one frame in, once the ball manager and Guo have read their points in their own Start.
        /// </summary>
        IEnumerator Start()
        {
            yield return null;
            InitData();
        }

        public void InitData()
        {
            _isOver = false;
            IsFire = false;
            endEffect.SetActive(false);
            ballManager.InitData();
            guoControl.InitData();
            guoControl._isGuid = false;
            uiManager.InitData();
            ballManager.OnTakeNewBall();
            OnCountGuidTime();
        }

        void Update()
        {
            if (_isOver)
            {
                return;
            }
            foreach (var ball in ballManager.objBalls)
            {
                if (ball.activeInHierarchy && ball.GetComponent<Collider>().bounds.Intersects(guoCollider.bounds))
                {
                    // The ball is taken away, which brings in the next one, and Guo is hit.
                    ball.SetActive(false);
                    ballManager.BallSuccessEffect();
                    guoControl.OnTakeAttack();
                }
            }
        }

        /// <summary>
        /// A new wait for the throw begins: the ball pulses if it is not thrown in time.
        /// </summary>
        public void OnCountGuidTime()
        {
            IsFire = false;
            OnResetTip();
        }

        public void OnResetTip()
        {
            if (_tipCoroutine != null)
            {
                StopCoroutine(_tipCoroutine);
            }
            _tipCoroutine = null;
            if (!IsFire && !_isOver)
            {
                _tipCoroutine = StartCoroutine(WaitToShowTip());
            }
        }

        IEnumerator WaitToShowTip()
        {
            yield return new WaitForSeconds(_tipTime);
            _tipCoroutine = null;
            if (!IsFire && ballManager.isBallShow)
            {
                ballManager.OnShowBallTip();
            }
        }

        /// <summary>
        /// All the hits are counted: the round ends.
        /// </summary>
        public void OnTakeSuccess()
        {
            Debug.Log("游戏完成，触发完成反馈");
            _isOver = true;
            OnResetTip();
            ballManager.isBallShow = false;
            guoControl._isGuid = true;
            endEffect.SetActive(true);
        }
    }
}
