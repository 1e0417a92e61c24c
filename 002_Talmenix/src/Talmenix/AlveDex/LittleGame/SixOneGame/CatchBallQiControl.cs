/*
 * Moves the player's catcher toward where the player clicks and shows its catch effects. Update
 * turns a left click on a layer-16 object, whose name contains the click-area text, into a target
 * point. It clamps that target to the bounds of plane's collider and walks there at 2 units per
 * second. On arrival it enables objTrigger, which registers catches, and faces the thrower.
 * IsCanMove, set by the manager, gates clicks, and OnTakeBall blocks them for 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 奇奇控制器
    /// </summary>
    public class CatchBallQiControl : MonoBehaviour
    {
        /// <summary>
        /// 效果控制器
        /// </summary>
        public CatchBallEffectControl effectControl;
        /// <summary>
        /// 点击表现特效
        /// </summary>
        public GameObject ClickEffect;
        /// <summary>
        /// 妙妙坐标
        /// </summary>
        public Transform miaoTransform;
        /// <summary>
        /// 射线击中物体层
        /// </summary>
        public LayerMask layerMask;
        /// <summary>
        /// 可移动区域
        /// </summary>
        public Transform plane;

        /// <summary>
        /// Half the width and depth of the plane's collider bounds; Start turns them into the four
        /// world-space limits OnJudgeMoveArea clamps to.
        /// </summary>
        private float _planeSize_x;
        private float _planeSize_z;
        private float _leftLimit_x;
        private float _rightLimit_x;
        private float _topLimit_z;
        private float _bottonLimit_z;
        /// <summary>
        /// 奇奇动画控制器
        /// </summary>
        public Animator qiAnimator;
        /// <summary>
        /// 触发器
        /// </summary>
        public GameObject objTrigger;
        private Vector3 _oriPosition;
        private Quaternion _oriRotation;
        private Vector3 _targetPosition;
        private Vector3 _lookTargetPosition;

        /// <summary>
        /// True during the 1 s catch animation; clicks are ignored while it is set.
        /// </summary>
        private bool _isAnima = false;
        public bool IsCanMove = false;
        private float _moveSpeed = 2f;
        public void InitData()
        {
            // Puts both target and position on the starting point so Update does not walk
            // anywhere, hides the catch trigger and allows clicks again.
            _targetPosition = _oriPosition;
            transform.position = _oriPosition;
            transform.rotation = _oriRotation;
            transform.position = Vector3.MoveTowards(transform.position, _oriPosition, _moveSpeed * Time.deltaTime);
            objTrigger.SetActive(false);
            IsCanMove = true;
        }

        // Use this for initialization
        void Start()
        {
            // Overrides the inspector value, so the click raycast only hits layer 16.
            layerMask = 1 << 16;
            _targetPosition = transform.position;
            _oriPosition = transform.position;
            _oriRotation = transform.rotation;
            // Collider bounds are world-space and axis-aligned, so the limits reflect plane's
            // transform at Start only and do not follow later moves of plane.
            _planeSize_x = plane.GetComponent<MeshCollider>().bounds.size.x / 2;
            _planeSize_z = plane.GetComponent<MeshCollider>().bounds.size.z / 2;
            _leftLimit_x = plane.position.x - _planeSize_x;
            _rightLimit_x = plane.position.x + _planeSize_x;
            _topLimit_z = plane.position.z + _planeSize_z;
            _bottonLimit_z = plane.position.z - _planeSize_z;
        }

        // Update is called once per frame
        void Update()
        {
            // Only the click handling sits inside this check; the movement below runs every frame.
            if (Input.GetMouseButtonDown(0))
            {
                if (!IsCanMove)
                {
                    return;
                }
                Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // The ray reaches at most 100 units from the camera.
                if (Physics.Raycast(mouseRay, out hit, 100, layerMask))
                {
                    Debug.Log(hit.transform.name);
                    if (hit.transform.name.Contains("点击范围") && !_isAnima)
                    {
                        // The trigger stays off while moving and comes back on arrival, so a catch
                        // only counts once the catcher has stopped.
                        objTrigger.SetActive(false);
                        // Turning the click effect off and on restarts it at the new spot; it
                        // keeps its own height.
                        ClickEffect.SetActive(false);
                        ClickEffect.transform.position = new Vector3(hit.point.x, ClickEffect.transform.position.y, hit.point.z);
                        ClickEffect.SetActive(true);
                        this.qiAnimator.SetBool("isRun", true);
                        // The target also takes the hit point's height; only x and z are clamped
                        // later.
                        _targetPosition = (hit.point);
                        _lookTargetPosition = (hit.point);
                        this.transform.DOLookAt(_lookTargetPosition, 0.2f);
                    }
                }
            }
            // Clamping runs before each step, so a click beyond the plane sends the catcher to the
            // nearest edge: with x limits -3 to 3, a hit at x = 4.5 gives a target at x = 3.
            OnJudgeMoveArea();
            transform.position = Vector3.MoveTowards(transform.position, _targetPosition, _moveSpeed * Time.deltaTime);
            // MoveTowards returns the target exactly once it is within one step, so this equality
            // does end each move, and it stays true every frame while standing.
            if (transform.position == _targetPosition)
            {
                this.qiAnimator.SetBool("isRun", false);
                this.objTrigger.SetActive(true);
                this.transform.DOLookAt(miaoTransform.position, 0.2f);
            }
        }
        /// <summary>
        /// 可点击区域判断
        /// </summary>
        public void OnJudgeMoveArea()
        {
            if (_targetPosition.x > _rightLimit_x)
            {
                _targetPosition.x = _rightLimit_x;
            }
            if (_targetPosition.x < _leftLimit_x)
            {
                _targetPosition.x = _leftLimit_x;
            }
            if (_targetPosition.z > _topLimit_z)
            {
                _targetPosition.z = _topLimit_z;
            }
            if (_targetPosition.z < _bottonLimit_z)
            {
                _targetPosition.z = _bottonLimit_z;
            }
        }
        /// <summary>
        /// 接到球后方法
        /// </summary>
        public void OnTakeBall()
        {
            // The block is set first so a click during the catch cannot start a move.
            _isAnima = true;
            qiAnimator.SetTrigger("triggerCatch");
            effectControl.StartCatchBallEffect();
            StartCoroutine(WaitAnimaFinish());
        }
        IEnumerator WaitAnimaFinish()
        {
            // After 1 s clicks are allowed again and the score effect starts.
            yield return new WaitForSeconds(1);
            _isAnima = false;
            effectControl.StartGetScoreEffect();
        }
    }
}
