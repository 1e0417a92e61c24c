/*
 * Flies a ball from a thrower's position to a landing point along an arc that takes a set time,
 * then reports the catch result to the manager singleton. OnTakeMsgFire shows the ball and sets up
 * the launch velocity, FixedUpdate steps the flight, and OnTakeSuccessOrFail ends it. The result
 * comes either from a trigger hit ("success") or from the ball dropping below the landing height
 * ("fail"). _isOver blocks a second report once a catch has been counted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 球控制
    /// </summary>
    public class CatchBallBallControl : MonoBehaviour
    {
        /// <summary>
        /// 创建管理器
        /// </summary>
        public CatchBallManager manager;
        private float _time;
        private Vector3 _initPoint;
        private Vector3 _endPoint;
        private float _dTime;
        private Vector3 _speed;
        private Vector3 _Gravity;
        /// <summary>
        /// Vertical acceleration in units per second squared; OnTakeMsgFire folds it into the
        /// launch velocity, so changing it alone still lands the ball on the end point.
        /// </summary>
        private float _g = -7f;

        private bool _isMove;
        private bool _isOver;
        /// <summary>
        /// 球初始化方法
        /// </summary>
        public void InitData()
        {
            _isOver = false;
            _dTime = 0;
            _isMove = false;
            _Gravity = Vector3.zero;
            _speed = Vector3.zero;
            gameObject.SetActive(false);
        }
        /// <summary>
        /// 接收创建管理的消息
        /// </summary>
        /// <param name="initV3"></param>
        /// <param name="endV3"></param>
        /// <param name="time"></param>
        public void OnTakeMsgFire(Vector3 initV3, Vector3 endV3, float time)
        {
            gameObject.SetActive(true);
            // The ball starts 0.2 higher and 0.15 further back on z than the given point, and the
            // velocity below is computed from this shifted start.
            initV3 = initV3 + new Vector3(0, 0.2f, -0.15f);
            _initPoint = initV3;
            _endPoint = endV3;
            _time = time;
            this.transform.position = _initPoint;
            // vy = Δy/T − ½gT makes the height after T equal Δy: with Δy = 0, T = 1.5 and g = −7,
            // vy = 5.25 and the ball peaks about 1.97 above its start at 0.75 s. x and z simply
            // cover their distance in T.
            _speed = new Vector3((_endPoint.x - _initPoint.x) / _time, (_endPoint.y - _initPoint.y) / _time - (0.5f * _g * _time), (_endPoint.z - _initPoint.z) / _time);
            _Gravity = Vector3.zero;
            _dTime = 0;
            _isMove = true;
            _isOver = false;
        }
        private void FixedUpdate()
        {

            if (_isMove)
            {
                // _dTime accumulates flight time, so the gravity term grows each step and the
                // summed displacement approximates ½gt².
                _Gravity.y = _g * (_dTime += Time.fixedDeltaTime);
                this.transform.Translate(_speed * Time.fixedDeltaTime);
                this.transform.Translate(_Gravity * Time.fixedDeltaTime);
            }
            if (_isMove)
            {
                // Dropping below the end height counts as a miss only if no catch has already set
                // _isOver.
                if (this.transform.position.y < _endPoint.y && !_isOver)
                {
                    _isMove = false;
                    Debug.Log("球到达落点");
                    OnTakeSuccessOrFail("fail");
                }
            }
        }
    /// <summary>
    /// 返回检测球落点的成功或失败
    /// </summary>
    /// <param name="str"></param>
    public void OnTakeSuccessOrFail(string str)
        {
            // Once a catch is counted, later reports in the same flight are ignored.
            if (_isOver)
            {
                return;
            }
            if ("success" == str)
            {
                _isOver = true;
                SOMonoSingleton<CatchBallManager>.Ins.CatchSuccess();
                StartCoroutine(WaitSucceesFinish());
            }
            else
            {
                // Any string other than "success" is treated as a miss; the ball hides at once,
                // while a catch keeps it visible 0.3 s longer.
                SOMonoSingleton<CatchBallManager>.Ins.CatchFail();
                gameObject.SetActive(false);
            }
        }
        IEnumerator WaitSucceesFinish()
        {
            yield return new WaitForSeconds(0.30f);
            this.gameObject.SetActive(false);
        }
    }
}
