/*
 * Walks a character around a loop of waypoints taken from WayPoint's children, pausing 4 s at each
 * with a random idle animation. While _isGuid is false, Update calls MoveControl. MoveControl
 * walks toward the current waypoint and, on arrival, sets _isWaiting and starts WaitingTime. That
 * coroutine advances the index right away, wrapping after the fourth point, and resumes walking
 * after the wait unless an attack or guide mode intervened. OnTakeAttack cancels coroutines, plays
 * the hit trigger, and unblocks movement after 1.5 s. It passes OnFinishCurrentGame to
 * uiManager.OnGotBall; that method forwards to manager.OnTakeSuccess.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class ThrowBallGuoControl : MonoBehaviour
    {
        public Animator guoAnimator;

        private bool _isAttack;

        private int _pointIndex;

        public Transform WayPoint;

        private Vector3 _oriPosition;
        private Quaternion _oriRotation;

        /// <summary>
        /// Holds up to four points. WayPoint's child order defines the route, and more than four
        /// children would overflow this array.
        /// </summary>
        private Vector3[] _wayPosition = new Vector3[4];

        public ThrowBallUIManager uiManager;
        public ThrowBallManager manager;

        private int _maxPoint = 4;

        private float _waitingTime = 4f;

        private bool _isWaiting = true;

        private float _moveSpeed = 2f;
        private float _oriSpeed = 2f;

        public bool _isGuid = true;
        // Use this for initialization
        void Start()
        {
            var tmpIndex = 0;
            foreach (Transform tmpObj in WayPoint)
            {
                _wayPosition[tmpIndex] = tmpObj.position;
                tmpIndex++;
            }

            _oriPosition = transform.position;
            _oriRotation = transform.rotation;
        }

        /// <summary>
        /// Restores the start position, the idle animation, index 0 and cleared flags. With
        /// _isWaiting false, walking begins on the next Update once _isGuid is false.
        /// </summary>
        public void InitData()
        {
            transform.position = _oriPosition;

            guoAnimator.SetInteger("IdleType", 0);
            guoAnimator.SetBool("isRun", false);

            guoAnimator.transform.DORotate(Vector3.zero, 0);
            guoAnimator.transform.DOLookAt(transform.position + new Vector3(0f, 0f, -2f), 0);

            transform.position = Vector3.MoveTowards(transform.position, transform.position, _moveSpeed * Time.deltaTime);

            _pointIndex = 0;
            _isAttack = false;
            _isWaiting = false;

            Debug.Log("果初始化");
        }

        // Update is called once per frame
        void Update()
        {
            if (!_isGuid)
            {
                MoveControl();
            }
        }

        public void MoveControl()
        {
            if (!_isWaiting)
            {
                if (_isAttack)
                {
                    return;
                }

                guoAnimator.transform.DOLookAt(_wayPosition[_pointIndex], 0.2f);

                guoAnimator.SetBool("isRun", true);

                transform.position = Vector3.MoveTowards(transform.position, _wayPosition[_pointIndex], _moveSpeed * Time.deltaTime);
            }

            // MoveTowards lands exactly on the target, so this equality check fires on the step
            // that arrives. It runs in the same call right after the move.
            if (transform.position == _wayPosition[_pointIndex] && !_isWaiting)
            {
                if (_isAttack)
                {
                    return;
                }

                _isWaiting = true;

                guoAnimator.transform.DOLookAt(_wayPosition[_pointIndex] + new Vector3(0f, 0f, -2f), 0.2f);

                guoAnimator.SetBool("isRun", false);

                // The integer maximum is exclusive, so the idle type is 1, 2 or 3.
                var tmpType = Random.Range(1, 4);
                guoAnimator.SetInteger("IdleType", tmpType);

                Debug.Log("抵达停留点，等待4S");

                StartCoroutine(WaitingTime());
            }
        }

        IEnumerator WaitingTime()
        {
            // The index advances as the wait begins, so resumed walking heads to the next point.
            // With _maxPoint at 4 the indices cycle 0 to 3.
            if (_pointIndex == _maxPoint - 1)
            {
                _pointIndex = 0;
            }
            else
            {
                _pointIndex++;
            }

            guoAnimator.SetBool("isRun", false);

            yield return new WaitForSeconds(_waitingTime);

            // If an attack or guide mode came during the wait, the character stays put. The attack
            // path unblocks it separately.
            if (!_isAttack && ! _isGuid)
            {
                Debug.Log("协程！！！！！！！");

                guoAnimator.SetInteger("IdleType", 0);
                guoAnimator.SetBool("isRun", true);

                _isWaiting = false;
            }
        }

        public void OnTakeAttack()
        {
            _isAttack = true;

            // Cancelling coroutines before forcing _isWaiting true stops a pending WaitingTime
            // from resuming the walk in the middle of the hit.
            StopAllCoroutines();
            _isWaiting = true;

            guoAnimator.SetBool("isRun", false);
            guoAnimator.SetInteger("IdleType", 0);
            guoAnimator.SetTrigger("isGot");

            StopCoroutine("WaitingTime");

            StartCoroutine(WaitAttackAnimFinish());

            uiManager.OnGotBall(OnFinishCurrentGame);
        }

        IEnumerator WaitAttackAnimFinish()
        {
            yield return new WaitForSeconds(1.5f);

            // After 1.5 s both flags clear, and MoveControl resumes toward the already-advanced
            // _pointIndex.
            _isWaiting = false;

            _isAttack = false;
        }

        public void OnFinishCurrentGame()
        {
            manager.OnTakeSuccess();
        }
    }
}
