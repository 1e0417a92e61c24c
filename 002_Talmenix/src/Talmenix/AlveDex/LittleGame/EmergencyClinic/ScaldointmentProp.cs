/*
 * Runs the scald-ointment treatment step. Start raises the role's animator flags, shows this
 * prop's progress bar and moves the camera, and only the camera-move callback enables checking.
 * While dragging, Check measures the screen distance between the bottle mouth and a target point
 * on the role. Inside that range it plays the applying animation and sound, spawns one effect that
 * follows the mouth, and adds elapsed time to the progress. Reaching 2.8 seconds starts Complete,
 * which plays the recovery sequence, clears the flags raised in Start, reports to GameControl and
 * destroys the prop.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class ScaldointmentProp : PropBase
    {
        Animator m_propAni;
        Animator m_roleAni;
        Transform m_targetTransform;
        Transform m_BottlemouthTransform;
        GameObject piyanpingEffect;
        bool m_IsFirstDrag;
        bool isCanCheck;
        /// <summary>
        /// Seconds spent in range. It is never reset, so progress carries over between drags.
        /// </summary>
        float time;
        /// <summary>
        /// True while the mouth is in range; it makes the animation switch and the effect spawn
        /// happen once per entry.
        /// </summary>
        bool m_IsFit;
        public override void Start()
        {
            m_propAni = this.GetComponentInChildren<Animator>();
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_targetTransform = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/烫伤药膏");
            m_BottlemouthTransform = transform.Find("瓶口点");
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入烫伤药膏", true);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            // isCanCheck stays false until this callback runs, so drags made earlier are ignored.
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate () {
                isCanCheck = true;
                Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().PlayTanshanSound();
            }, 1f);
            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().EffectTanshan.transform.localPosition = new Vector3(0.0469f, -0.0011f, 0.0192f);
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            m_DragStuffBase.onDrag = OnDrag;
            m_DragStuffBase.onEndDrag = OnEndDrag;
        }

        void OnBeginDrag()
        {

        }
        void PlayTumoSound()
        {
            // Each sound starts only if it is not already playing, because Check calls this on
            // every in-range drag.
            if (!SoundManager.Instance.IsPlaying(SoundType.YX1702006_1))
            {
                SoundManager.Instance.PlaySound(SoundType.YX1702006_1, true);
            }
            if (!SoundManager.Instance.IsPlaying(SoundType.YX1702006_2))
            {
                SoundManager.Instance.PlaySound(SoundType.YX1702006_2, true);
            }
        }
        void DestoryTumoSound()
        {
            SoundManager.Instance.DestroySound(SoundType.YX1702006_1);
            SoundManager.Instance.DestroySound(SoundType.YX1702006_2);
        }
        void OnDrag()
        {
            if (!isCanCheck)
            {
                return;
            }
            Check();
        }

        /// <summary>
        /// Releasing resets the prop animation and the fit flag so the next entry replays it, and
        /// stops the sounds at once; the accumulated time is kept.
        /// </summary>
        void OnEndDrag()
        {
            CancelInvoke("Check");
            m_propAni.Play("空");
            m_IsFit = false;
            Tip();
            DestoryTumoSound();
        }

        private void Check()
        {
            Vector3 itemScreenPos = Camera.main.WorldToScreenPoint(m_targetTransform.transform.position);
            Vector3 mouseScreenPos = Camera.main.WorldToScreenPoint(m_BottlemouthTransform.transform.position);
            // Screen positions are compared as Vector2, which ignores depth. On a 1080-pixel-high
            // screen the threshold is 216 pixels.
            if (Vector2.Distance(itemScreenPos,mouseScreenPos) < Screen.height / 5f)
            {
                if (!m_IsFit)
                {
                    m_IsFit = true;
                    m_propAni.Play("烫伤药膏");
                    if (piyanpingEffect == null)
                    {
                        piyanpingEffect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.皮炎平)) as GameObject;
                        // Parenting to the target places the effect at a local offset from it.
                        // Unparenting then leaves it at that world pose, so it does not follow the
                        // role.
                        piyanpingEffect.transform.parent = m_targetTransform;
                        piyanpingEffect.transform.localPosition = new Vector3(-0.0638f, 0.0054f, -0.0418f);
                        piyanpingEffect.transform.localEulerAngles = Vector3.zero;
                        piyanpingEffect.transform.parent = null;
                    }



                }
                // Cancels a stop scheduled by a recent exit, so returning within 0.5 seconds keeps
                // the sound going.
                CancelInvoke("DestoryTumoSound");
                PlayTumoSound();
                // Moves the effect to the mouth's screen position while keeping the effect's own
                // depth from the camera.
                Vector3 uiMouse = Camera.main.WorldToScreenPoint(piyanpingEffect.transform.position);
                piyanpingEffect.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(mouseScreenPos.x,mouseScreenPos.y,uiMouse.z));
                time += Time.deltaTime;
                // Progress is time/3, so at the 2.8-second finish the bar shows about 0.93.
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType,time/3);
                if (time >= 2.8f)
                {
                    // Complete sets isCanCheck to false before its first yield, so later drag
                    // calls return early and it starts only once.
                    StartCoroutine(Complete());
                }
                return;
            }
            if (m_IsFit)
            {
                // Stopping the sound is delayed half a second so brief exits do not cut it off.
                Invoke("DestoryTumoSound",0.5f);
                m_propAni.Play("空");
                m_IsFit = false;
            }
        }

        /// <summary>
        /// The waits pace the recovery effect, the disease removal and the level-3 animation before
        /// the camera returns.
        /// </summary>
        IEnumerator Complete()
        {
            DestoryTumoSound();
              isCanCheck = false;
              piyanpingEffect.SetActive(false);
              CancelInvoke("Check");
              m_propAni.Play("空");
              // Destroying m_DragStuffBase ends dragging for this prop.
              Destroy(m_DragStuffBase);
              yield return new WaitForSeconds(0.1f);
              FlyOut();
              Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().StagerecoverEffect();
              yield return new WaitForSeconds(1f);
              Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().Disappeardisease();
              yield return new WaitForSeconds(3f);
              yield return new WaitForSeconds(0.1f);
              m_roleAni.SetBool("进入3级", true);
              yield return new WaitForSeconds(1.5f);
              m_roleAni.SetBool("进入3级", false);
              // Puts the scald effect at a second local offset, replacing the one set in Start.
              Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().EffectTanshan.transform.localPosition = new Vector3(0.0023f, -0.0205f, -0.0073f);
              Singleton<CameraManage>.Instance.CameraMoveInitPos();
              PlayHUIFUEffect();
              Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
              m_roleAni.SetBool("进入1级", false);
              m_roleAni.SetBool("进入2级", false);
              m_roleAni.SetBool("1衔接进入烫伤药膏", false);
              m_roleAni.SetTrigger("刷新");
              // The bool name is built from the current illness type, which selects that illness's
              // recovered idle state.
              m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
              // Reports completion before destroying the prop's object.
              Singleton<GameControl>.Instance.CompletePropStep(this);
              Destroy(this.gameObject);
        }

        private void Update()
        {
            
        }
    }
}
