/*
 * Runs the allergy-ointment step. After the camera reaches the prop, the player drags the bottle
 * so that its mouth point stays near a target on the patient, and time spent there fills the
 * progress bar and the patient's allergy effect. Start wires the drag callbacks, and OnDrag calls
 * Check on each drag event. Check handles entering and leaving the target, the looping application
 * sounds and a smear effect that follows the bottle mouth. After two seconds in range, Complete
 * stops input, plays the recovery sequence, restores the patient's idle animation and reports the
 * step to GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 过敏药膏控制器类
    /// </summary>
    public class DermatitisSalveProp : PropBase
    {
        private Animator m_propAni;
        private Animator m_roleAni;
        /// <summary>
        /// 目标点
        /// </summary>
        Transform m_targetTransform;
        /// <summary>
        /// 过敏药膏瓶口
        /// </summary>
        Transform m_BottlemouthTransform;
        /// <summary>
        /// 标记过敏药膏
        /// </summary>
        GameObject guomingyaogao;
        /// <summary>
        /// 首次拖拽标记
        /// </summary>
        bool m_IsFirstDrag;
        /// <summary>
        /// 是否可以检测
        /// </summary>
        bool isCanCheck;
        /// <summary>
        /// 使用时间累加
        /// </summary>
        float time;
        /// <summary>
        /// True while the bottle mouth is inside the target range, so Check reacts only to entering
        /// and leaving it.
        /// </summary>
        private bool m_IsFit;

        public override void Start()
        {//重写开始方法，实现抽象方法
            m_propAni = GetComponentInChildren<Animator>();
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_targetTransform = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/过敏药膏");
            m_BottlemouthTransform = transform.Find("瓶口点");
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入药膏", true);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            //进行镜头移动
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate
            {
                isCanCheck = true;
            });
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            m_DragStuffBase.onDrag = OnDrag;
            m_DragStuffBase.onEndDrag = OnEndDrag;

        }
        void OnBeginDrag()
        {
            
        }
        /// <summary>
        /// Starts each of the two sounds only when it is not already playing, so calling this on
        /// every drag event does not stack copies.
        /// </summary>
        private void PlayTumoSound() {
            if (!SoundManager.Instance.IsPlaying(SoundType.YX1702006_1)) 
            {
                SoundManager.Instance.PlaySound(SoundType.YX1702006_1);
            }
            if (!SoundManager.Instance.IsPlaying(SoundType.YX1702006_2))
            {
                SoundManager.Instance.PlaySound(SoundType.YX1702006_2);
            }
        }
        private void DestoryTumoSound()
        {
            SoundManager.Instance.DestroySound(SoundType.YX1702006_1, false);
            SoundManager.Instance.DestroySound(SoundType.YX1702006_2, false);
        }
        //道具拖拽过程中 计算是否实现检测
        void OnDrag()
        {
            if (!isCanCheck)
                return;
            Check();
        }
        /// <summary>
        /// Ending a drag resets the fit state and stops the sounds at once, while the accumulated
        /// time is kept for the next drag.
        /// </summary>
        void OnEndDrag()
        {
            CancelInvoke("Check");
            m_propAni.Play("空");
            m_IsFit = false;
            Tip();
            DestoryTumoSound();
        }
        //检测逻辑
        void Check()
        { 
            Vector3 target = Camera.main.WorldToScreenPoint(m_targetTransform.position);
            Vector3 prop = Camera.main.WorldToScreenPoint(m_BottlemouthTransform.position);
            // The range is a tenth of screen height, 108 pixels on a 1080-pixel screen, measured
            // from the bottle mouth rather than from the prop origin.
            if (Vector2.Distance(target,prop) < Screen.height/10f)
            {
                if (!m_IsFit)
                {
                    m_IsFit = true;
                    m_propAni.Play("过敏药膏");
                }
                // Cancels a delayed stop scheduled on an earlier exit, so briefly leaving and
                // returning keeps the sounds running.
                CancelInvoke("DestoryTumoSound");
                //播放涂抹音效
                PlayTumoSound();
                // The smear effect is made once, placed at the bottle mouth and then detached to
                // the scene root, so it is moved explicitly below rather than following the
                // bottle.
                if (guomingyaogao == null)
                {
                    guomingyaogao = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.过敏药膏));
                    guomingyaogao.transform.parent = transform.Find("瓶口点");
                    guomingyaogao.transform.localPosition = Vector3.zero;
                    guomingyaogao.transform.parent = null;
                }
                // Keeps the effect's own camera depth and moves it to the bottle mouth's screen
                // point.
                float z = Camera.main.WorldToScreenPoint(guomingyaogao.transform.position).z;
                guomingyaogao.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(prop.x, prop.y, z));
                // Time accrues only while in range. Progress divides by 3 but completion comes at
                // 2, so the bar stands near 0.67 when the step completes.
                time += Time.deltaTime;
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType,time/3);
                Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<MeiMeiRole>().AllergicEffectChange(m_CurrentPropType, time/ 3);
                //如果涂抹时间大于等于2
                if (time >= 2)
                {
                    // Clearing isCanCheck stops OnDrag from calling Check, so Complete is started
                    // once.
                    isCanCheck = false;
                    guomingyaogao.SetActive(false);
                        StartCoroutine(Complete());
                }
                return;
            }
           else
            {
                // On leaving the range, the sounds stop after 0.5 s unless Check re-enters first.
                if (m_IsFit)
                {
                    Invoke("DestoryTumoSound", 0.5f);
                    m_propAni.Play("空");
                    m_IsFit = false;
                }
            }
        }
        /// <summary>
        /// 涂抹过敏药膏完成
        /// </summary>
        IEnumerator Complete()
        {

            // Input is shut off first by disabling and destroying the drag component; then the
            // patient's recovery effect and FlyOut play.
            DestoryTumoSound();
            CancelInvoke("Check");

            m_propAni.Play("空");
            m_DragStuffBase.isCanDrag = false;
            Destroy(m_DragStuffBase);
            yield return new WaitForSeconds(0.1f);

            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<MeiMeiRole>().StagerecoverEffect();
            FlyOut();
            yield return new WaitForSeconds(1f);
            DebugBuild.Log("过敏药膏的位置" + transform.position);
            // When Disappeardisease returns true, an extra 3.5 s passes before the healed
            // animation.
            if (Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<MeiMeiRole>().Disappeardisease())
            {
                yield return new WaitForSeconds(3.5f);

            }
            yield return new WaitForSeconds(0.1f);
            //播放角色进入痊愈动画
            m_roleAni.SetBool("进入3级", true);
            yield return new WaitForSeconds(1.5f);
            PlayHUIFUEffect();
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false); 
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("1衔接进入药膏", false);
            m_roleAni.SetBool("进入3级", false);
            m_roleAni.SetTrigger("刷新");
            m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType + "待机状态", true);
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }



        // Update is called once per frame
        void Update()
        {
     
        }
    }
}
