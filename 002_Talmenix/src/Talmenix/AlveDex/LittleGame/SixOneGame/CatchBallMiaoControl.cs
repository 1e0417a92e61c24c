/*
 * Moves the thrower between throw points with DOTween and plays its throw, handing timing back to
 * the manager through callbacks. OnTakeMove runs to a point, turns to face a second point and then
 * calls its action. OnTakeThrow plays the throw, calls the launch action after 0.45 s and calls
 * the next-point action 0.15 s after that. Start stores the starting pose that InitData restores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 妙妙控制器
    /// </summary>
    public class CatchBallMiaoControl : MonoBehaviour
    {
        /// <summary>
        /// 妙妙动画控制器
        /// </summary>
        public Animator miaoAnimator;
        private Vector3 _oriPosition;
        private float _moveSpeed = 1.4f;
        private Quaternion _oriRotation;
        public void InitData()
        {
            transform.position = _oriPosition;
            transform.rotation = _oriRotation;
        }
        void Start()
        {
            _oriPosition = transform.position;
            _oriRotation = transform.rotation;
        }
        /// <summary>
        /// 妙妙移动方法
        /// </summary>
        /// <param name="target"></param>
        /// <param name="lookTarget"></param>
        /// <param name="action"></param>
        public void OnTakeMove(Vector3 target, Vector3 lookTarget, System.Action action = null)
        {
            float distance = Vector3.Distance(target, transform.position);
            // Run time scales with distance at 1.4 units per second, so 2.8 units take 2 s.
            float time = distance / _moveSpeed;
            miaoAnimator.SetBool("isRun", true);
            transform.DOLookAt(target, 0.3f);
            transform.DOMove(target, time).OnComplete(() =>
            {
                miaoAnimator.SetBool("isRun", false);
                // After arriving it turns to lookTarget, the landing point of that throw, and the
                // callback fires only when that turn completes, so a throw never starts mid-turn.
                transform.DOLookAt(lookTarget, 0.3f).OnComplete(() =>
                {
                    Debug.Log("妙妙移动结束,发送action，激活catchManager的OnJudgeIsFire");
                    if (action != null)
                    {
                        action();
                    }
                });
            });
        }
        /// <summary>
        /// 妙妙投掷方法
        /// </summary>
        public void OnTakeThrow(System.Action actionSendMsg = null, System.Action actionNextPoint = null)
        {
            miaoAnimator.SetBool("isThrowBall", true);
            StartCoroutine(WaitTime(actionSendMsg, actionNextPoint));
        }
        public IEnumerator WaitTime(System.Action actionSendMsg, System.Action actionNextPoint)
        {
            float time = miaoAnimator.GetCurrentAnimatorStateInfo(0).length;
            // The 0.45 s wait sets when the ball leaves during the animation; the throw flag is
            // cleared at the same moment.
            yield return new WaitForSeconds(0.45f);
        miaoAnimator.SetBool("isThrowBall", false);
        if (actionSendMsg != null)
        {
            actionSendMsg.Invoke();
        }
        // The next-point action waits another 0.15 s after the launch.
        yield return new WaitForSeconds(0.15f);
        if (actionNextPoint != null)
        {
            actionNextPoint.Invoke();
        }
    }
}
}
