/*
 * Flies one thrown ball along a parabola in FixedUpdate. OnTakeFireWithThrow picks a start
 * velocity so that, under the constant gravity _g, the ball returns to the target height after the
 * given time. Each physics step then moves the ball by that velocity plus accumulated gravity
 * until it drops below the target's height. At that point it disables itself and asks the parent
 * ThrowBallBallManager for the miss effect. Disabling runs and clears the stored callback, which
 * the manager uses to bring out the next ball. A separate bow-style launch turns a 2D swipe into a
 * direction and a clamped power, using its own gravity and the OnFireWithBow routine.
 */
using System;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class ThrowBallBallControl : MonoBehaviour
    {
        /// <summary>
        /// This is the bow launch speed; OnTakeFireWithBow clamps it to the range 4.5–13.
        /// </summary>
        private float _Power = 10f;
        private float _Angle = 45f;
        private float _Gravity = -10f;

        private bool _isFire;
        private float _dTime;

        private Vector3 _MoveSpeed = Vector3.zero;
        private Vector3 _GritySpeed = Vector3.zero;
        private Vector3 _currentAngle = Vector3.zero;

        private Quaternion _oriRotation;

        private Action _takeNewAction;

        public float timeScale = 1f;

        public Vector2 vector2Nom = Vector2.zero;

        /// <summary>
        /// Gravity for the throw path. It is also built into the start vertical speed, so changing
        /// it keeps the arrival time consistent.
        /// </summary>
        private float _g = -7f;

        #region 贞巢API
        private float _time;

        private Vector3 _initPoint;

        private Vector3 _endPoint;

        private float _passTime;

        private Vector3 _speed;

        private Vector3 _theGravity;

        private bool _isMove;
        #endregion

        #region 弓箭API

        private float moveAngle;//移动朝向角度
        private float moveDistance;//移动距离
        private Vector2 moveVector = Vector2.zero;//移动向量

        #endregion
        // Use this for initialization
        void Start()
        {
            _oriRotation = transform.rotation;
        }

        /// <summary>
        /// Resets only the bow-path state and the shared timer. The throw-path state is set by
        /// OnTakeFireWithThrow.
        /// </summary>
        private void OnEnable()
        {
            _isFire = false;
            transform.rotation = _oriRotation;

            _currentAngle = Vector3.zero;
            _GritySpeed = Vector3.zero;
            _dTime = 0;
        }

        private void OnDisable()
        {
            _isFire = false;
            _isMove = false;

            // Runs whenever the ball is disabled, including on landing. Clearing it afterwards
            // means one launch triggers it at most once.
            if (null != _takeNewAction)
            {
                _takeNewAction();
            }
            _takeNewAction = null;
        }

        // Update is called once per frame
        void FixedUpdate()
        {
            OnFireWithThrow();
        }

        #region 抛球

        //抛球功能函数
        public void OnTakeFireWithThrow(Vector3 initV3, Vector3 endV3, float time, Action initNewBallAction)
        {
            // The start point is shifted up and back before the velocity is solved, so the arc
            // begins from the shifted point.
            initV3 += new Vector3(0f, 0.55f, -0.15f);
            _initPoint = initV3;   //初始值
            _endPoint = endV3;   //结束值
            _time = time;  //变化时间
            transform.position = _initPoint;  //设置初始值
            // Horizontal components are distance over time. The vertical component adds -0.5·g·t.
            // Example: with g = -7, t = 0.5 and equal heights, vy = 0 + 0.5·7·0.5 = 1.75, so the
            // ball rises, then falls back to the start height after 0.5 s.
            _speed = new Vector3((_endPoint.x - _initPoint.x) / _time, (_endPoint.y - _initPoint.y) / _time - 0.5f * _g * _time, (_endPoint.z - _initPoint.z) / _time);  //创建一个向量
            _theGravity = Vector3.zero; //设置重力初始值
            _dTime = 0;
            _isMove = true;

            _takeNewAction = initNewBallAction;
        }

        void OnFireWithThrow()
        {
            if (_isMove)
            {
                // _dTime is incremented inside the expression, so the gravity term grows with
                // elapsed time and is applied as an extra velocity each step. Translate moves
                // along the ball's own local axes.
                _theGravity.y = _g * (_dTime += Time.fixedDeltaTime);//计算重力（自然下落）距离
                transform.Translate(_speed * Time.fixedDeltaTime);//开始运动
                transform.Translate(_theGravity * Time.fixedDeltaTime);//增加重力距离
            }

            if (_isMove)
            {
                // Landing is judged by height alone. Disabling the object runs OnDisable first,
                // which fires the new-ball callback, and only then is the miss effect requested.
                // The parent must carry a ThrowBallBallManager.
                if (transform.position.y < _endPoint.y)  //判断是否低于落点
                {
                    _isMove = false;

                    Debug.Log("球到达落点");

                    gameObject.SetActive(false);

                    transform.parent.GetComponent<ThrowBallBallManager>().BallFailEffect();
                }
            }
        }

        #endregion

        #region 弓箭发射

        public void OnTakeFireWithBow(Vector2 FirstPoint, Vector2 EndPoint, float time, Action action)
        {
            // Example: a swipe from (0,0) to (-100,100) gives 45° from up, negated to -45 because
            // x < 0. Its length ≈ 141.4 over 0.5 s gives k ≈ 282.8 and power ≈ 2.83, which is
            // clamped up to 4.5.
            moveVector = EndPoint - FirstPoint;
            moveAngle = Vector2.Angle(moveVector, Vector2.up);
            if (moveVector.x < 0)
            {
                moveAngle = -moveAngle;
            }

            moveDistance = moveVector.magnitude;
            float k = moveDistance / time;

            _Power = k / 100f;
            if (_Power >= 13)
            {
                _Power = 13f;
            }
            else if (_Power <= 4.5f)
            {
                _Power = 4.5f;
            }

            Debug.Log("强度是 ：" + _Power / 1.3f);

            // An angle of exactly 90 uses no rotation at all, so the launch goes straight along
            // the ball's forward direction.
            if (moveAngle == 90)
            {
                _MoveSpeed = Quaternion.Euler(new Vector3(0f, 0f, 0f)) * transform.forward * _Power;
            }
            else
            {
                _MoveSpeed = Quaternion.Euler(new Vector3(0f, moveAngle, 0)) * transform.forward * _Power;
            }

            _isFire = true;

            _takeNewAction = action;
        }

        void OnFireWithBow()
        {
            // Each step adds accumulated gravity to the launch speed. The z angle follows the atan
            // of vertical over x speed, converted from radians to degrees. The ball disables
            // itself once it falls below y = -1.5.
            if (_isFire)
            {
                //计算重力
                _GritySpeed.y = _Gravity * (_dTime += Time.fixedDeltaTime);
                //开始平移发射
                transform.position += (_MoveSpeed + _GritySpeed) * Time.fixedDeltaTime;
                //设置角度
                _currentAngle.z = Mathf.Atan((_MoveSpeed.y + _GritySpeed.y) / _MoveSpeed.x) * 57.29578f;
                transform.eulerAngles = _currentAngle;

                //检测是否落出场地
                if (transform.position.y < -1.5f)
                {
                    _isFire = false;
                    gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
}
