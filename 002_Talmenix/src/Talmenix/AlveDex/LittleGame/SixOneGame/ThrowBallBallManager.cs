/*
 * Reads swipes and throws balls from a pool of five. OnTakeNewBall activates the next ball, tweens
 * it from initPoint to endPoint, and sets isBallShow when it arrives. Update then reads a
 * press/release swipe and turns its direction and speed into a landing spot by moving fallPoint.
 * It launches the current ball through ThrowBallBallControl, passing OnTakeNewBall as the callback
 * the ball runs when disabled. Hit and miss effects show briefly; a coroutine then hides them and
 * tells ThrowBallManager to count guide time.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class ThrowBallBallManager : MonoBehaviour
    {
        /// <summary>
        /// objBalls and ballControls share _ballIndex, so slot i in each must refer to the same
        /// ball. OnTakeNewBall wraps at 5, so both arrays need five entries.
        /// </summary>
        public GameObject[] objBalls = new GameObject[5];
        public ThrowBallBallControl[] ballControls = new ThrowBallBallControl[5];

        public GameObject BallSuccess;
        public GameObject BallFail;

        /// <summary>
        /// A value of -1 means no ball has been brought out yet. The first OnTakeNewBall makes it
        /// 0, and OnShowBallTip does nothing while it is -1.
        /// </summary>
        private int _ballIndex = -1;

        private Vector2 _firstPoint = Vector2.zero;
        private Vector2 _lastPoint = Vector2.zero; 
        private float _flyingTime = 0.5f;

        public Transform initPoint;
        public Transform endPoint;
        public Transform fallPoint;

        private Vector3 _initPosition;
        private Vector3 _endPosition;

        public bool isBallShow;

        public float _scale;

        private bool _isDown;
        private float _currentTime;

        // 向量归一化时的一个常态数值
        public float _normalNum = 300f;

        static DG.Tweening.TweenCallback cvm;

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitData()
        {
            for (var i = 0; i < objBalls.Length; i++)
            {
                objBalls[i].SetActive(false);
            }

            _ballIndex = -1;
        }

        // Use this for initialization
        void Start()
        {
            _initPosition = initPoint.position;
            _endPosition = endPoint.position;
        }

        // Update is called once per frame
        void Update()
        {
            // Input is ignored until the current ball has finished moving in, and again after a
            // throw until the next ball arrives.
            if (!isBallShow)
            {
                return;
            }

            // A press flags firing on ThrowBallManager, enlarges the waiting ball, records the
            // start point and restarts the hold timer. The timer gets this frame's deltaTime too,
            // so it is never zero at release.
            if (Input.GetMouseButtonDown(0))
            {
                SOMonoSingleton<ThrowBallManager>.Ins.IsFire = true;

                // 球放大效果
                objBalls[_ballIndex].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
               
                _firstPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                _currentTime = 0;
                _isDown = true;
            }

            if (_isDown)
            {
                _currentTime += Time.deltaTime;
            }

            if (Input.GetMouseButtonUp(0))
            {
                SOMonoSingleton<ThrowBallManager>.Ins.OnResetTip();

                // The release always resets the tip first, even when the swipe is then rejected.
                _lastPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                // 如果触摸点无位移，直接返回
                if (_firstPoint == _lastPoint)
                {
                    return;
                }

                // Zero-length and downward swipes return early with isBallShow still true, so the
                // same ball can be thrown on the next swipe.
                var disVector = _lastPoint - _firstPoint;
                if(disVector.y < 0)
                {
                    // 如果抛球是向下，直接返回　
                    return;
                }

                var unitDisVector = disVector.normalized;
                var disManitude = disVector.magnitude;

                // Swipe speed in pixels per second, divided by _normalNum, gives the throw
                // distance. Example: 600 px in 0.4 s is 1500 px/s, and 1500/300 = 5. A slow 200 px
                // in 0.5 s gives ≈ 1.33, which is clamped to 2.
                float xie = disManitude / _currentTime;

                _scale = xie / _normalNum;
                if (_scale > 6.5f)
                {
                    _scale = 6.5f;
                }
                else if(_scale < 2f)
                {
                    _scale = 2f;
                }
                Debug.Log(_scale);

                // 根据方向以及强度确定落点
                fallPoint.localPosition = new Vector3(unitDisVector.x * _scale,
                    -0.5f, unitDisVector.y * _scale);

                // The throw starts from _endPosition, where the ball waits, with a fixed 0.5 s
                // flight. OnTakeNewBall runs when this ball is disabled.
                ballControls[_ballIndex].OnTakeFireWithThrow(_endPosition, fallPoint.position, _flyingTime, OnTakeNewBall);

                // 初始化控制变量
                _isDown = false;
                _currentTime = 0;
                // Clearing isBallShow blocks input until OnTakeNewBall's tween completes.
                isBallShow = false;
            }
        }

        /// <summary>
        ///　激活一个球
        /// </summary>
        public void OnTakeNewBall()
        {
            // The index cycles 0 to 4 and then wraps back to 0.
            _ballIndex++;

            if (_ballIndex == 5)
            {
                _ballIndex = 0;
            }

            objBalls[_ballIndex].transform.position = _initPosition;
            objBalls[_ballIndex].SetActive(true);
            // isBallShow is set only when the 0.3 s move-in completes, so swipes during the tween
            // are ignored.
            objBalls[_ballIndex].transform.DOMove(_endPosition, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                isBallShow = true;
            });
        }

        public void BallSuccessEffect()
        {
            BallSuccess.SetActive(true);

            // Type 1 marks the hit effect for WaitSomeTime. Any other value is treated as a miss.
            StartCoroutine(WaitSomeTime(1f, 1));
        }

        public void BallFailEffect()
        {
            // The miss marker sits under the landing spot, flattened to y = 0.
            var tmpPosition = new Vector3(fallPoint.position.x, 0, fallPoint.position.z);

            BallFail.transform.position = tmpPosition;

            BallFail.SetActive(true);

            StartCoroutine(WaitSomeTime(0.8f, 2));
        }

        IEnumerator WaitSomeTime(float time,int type)
        {
            yield return new WaitForSeconds(time);

            if (type == 1)
            {
                BallSuccess.SetActive(false);

                Debug.Log("砸中反馈取消");
            }
            else
            {
                BallFail.SetActive(false);

                Debug.Log("未砸中反馈取消");
            }

            // Both paths end by telling ThrowBallManager to count guide time again.
            SOMonoSingleton<ThrowBallManager>.Ins.OnCountGuidTime();
        }

        public void OnShowBallTip()
        {
            if(_ballIndex < 0)
            {
                return;
            }

            // Pulses the ball to 1.8 and back to 1.5, 0.5 s each way. The inner callback reads
            // _ballIndex when it runs, so it targets whichever ball is current at that moment.
            objBalls[_ballIndex].transform.DOScale(1.8f, 0.5f).OnComplete(() =>
             {
                 objBalls[_ballIndex].transform.DOScale(1.5f, 0.5f).OnComplete(() =>
                 {
                     SOMonoSingleton<ThrowBallManager>.Ins.OnResetTip();
                 });
             });
        }
    }
}
