/*
 * Runs the tissue step. A tissue model chosen by role is shown, and dragging it close enough to a
 * target on the patient completes the step during the drag itself. Start subscribes EnterAni to
 * every AnimationStateMachine behaviour on the patient's animator. When the patient enters the
 * Base Layer.抽纸 state, the tissue loop animation plays and the subscriptions are removed. Complete
 * moves the tissue to the patient, drives the patient's animator flags, plays a sound and effects,
 * and reports to GameControl about 5.45 s after success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 纸巾控制类
    /// </summary>
    public class PaperProp : PropBase
    {
        /// <summary>
        /// 道具动画组件
        /// </summary>
        public Animator m_PropAnimator;
        /// <summary>
        /// 目标点
        /// </summary>
        public Transform m_TargetTransform;
        /// <summary>
        /// 当前道具
        /// </summary>
        public Transform m_PropTransform;

        /// <summary>
        /// Starts true, so checking works even before the camera callback in Start sets it.
        /// </summary>
        bool isCanCheck = true;
        private AnimationStateMachine[] _animStateMachine;
        public override void Start()
        {//重写开始方法，实现抽象方法
            // The child is found by the current role type followed by 抽纸, and it replaces whatever
            // animator was assigned to the field.
            m_PropAnimator = transform.Find(Singleton<GameControl>.Instance.m_CurrentCubeRoleType+ "抽纸").GetComponent<Animator>();
            m_PropAnimator.gameObject.SetActive(true);
            m_DragStuffBase.onEndDrag = OnEndDrag;
            m_DragStuffBase.onDrag = OnDragProp;
            m_TargetTransform =Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/抽纸");
            Animator animator = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            //开始进行动画控制
            _animStateMachine = animator.GetBehaviours<AnimationStateMachine>();
            for (int i = 0; i < _animStateMachine.Length; i++)
            {
                _animStateMachine[i].EnterStateCallback += EnterAni;
                _animStateMachine[i].ExitStateCallback += ExitAni;
            }
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate
            {
                isCanCheck = true;
            });
        }

        private void ExitAni(Animator arg1, int arg2)
        {
        }

        private void EnterAni(Animator arg1, int arg2)
        {
            // The check compares against the full-path hash, so the state must sit in Base Layer
            // under exactly that name.
            if (arg2 == Animator.StringToHash("Base Layer.抽纸"))
            {
                //纸巾循环动画
                m_PropAnimator.Play("抽纸");
                Animator animator = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
                //停止检测，清理动画控制脚本占用
                _animStateMachine = animator.GetBehaviours<AnimationStateMachine>();
                for (int i = 0; i < _animStateMachine.Length; i++)
                {
                    _animStateMachine[i].EnterStateCallback -= EnterAni;
                    _animStateMachine[i].ExitStateCallback -= ExitAni;
                }
            }

        }

        private void OnDragProp()
        {
            if (!isCanCheck)
                return;
            CheckCanComplete();

        }

        /// <summary>
        /// 拖拽结束 返回原位
        /// </summary>
        void OnEndDrag()
        {//实现抽象方法：道具拖拽结束方法

            // Every drag end calls Tip; success instead happens in OnDragProp, which destroys the
            // drag component.
            Tip();
        }

        /// <summary>
        /// 当放置的位置正确时完成
        /// </summary>
        void CheckCanComplete()
        {
            Vector2 propToScreen = Camera.main.WorldToScreenPoint(m_PropTransform.position);
            Vector2 targetToScreen = Camera.main.WorldToScreenPoint(m_TargetTransform.position);
            // Uses m_PropTransform, not this object's transform. Both points are 2D, so z is zero,
            // and the limit is a quarter of screen height, 270 pixels at 1080.
            if (Vector3.Distance(propToScreen, targetToScreen) <= Screen.height/4f)
            {
                // The object is detached to the scene root before the drag component is destroyed,
                // and Complete is started by name.
                transform.parent =null;
                //完成操作 结束拖拽
                isCanCheck = false;
                Destroy(m_DragStuffBase);
                StartCoroutine("Complete");

                DebugBuild.Log("XXXXXchouzhi");
            }
        }

        /// <summary>
        /// Timeline: a 0.5 s move, 0.95 s until the sound, 3 s until the patient is reset, then 1 s
        /// before the step is reported and the object destroyed.
        /// </summary>
        IEnumerator Complete()
        {
            m_PropAnimator.transform.DOMove(Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.position, 0.5f);
            yield return new WaitForSeconds(0.5f);
            Animator animator = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            animator.SetBool("进入1级", true);
            animator.SetBool("进入2级", true);
            animator.SetBool("1衔接进入抽纸",true);
            yield return new WaitForSeconds(0.95f);
            SoundManager.Instance.PlaySound(SoundType.YX1701005);
            yield return new WaitForSeconds(3f);
            m_PropAnimator.gameObject.SetActive(false);
            animator.SetBool("进入1级", false);
            animator.SetBool("进入2级", false);
            animator.SetBool("1衔接进入抽纸", false);
            animator.SetTrigger("刷新");
            animator.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType + "待机状态", true);
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            PlayHUIFUEffect();
            yield return new WaitForSeconds(1f);
            Singleton<GameControl>.Instance.CompletePropStep(this);
            UnityEngine.Object.Destroy(gameObject);
        }



        // Update is called once per frame
        void Update()
        {
        }
    }
}
