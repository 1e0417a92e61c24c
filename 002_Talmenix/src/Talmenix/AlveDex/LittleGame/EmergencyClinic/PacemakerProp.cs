/*
 * Runs the pacemaker treatment as a three-shock sequence on the current patient. PropUI spawns the
 * prop and calls Start explicitly. Dropping the prop makes OnEndDrag tween it into place and hand
 * control to the head handle's drag callbacks. While the head is dragged, Check compares its
 * screen position with the target point on the patient. A hit starts the Qibo coroutine, which
 * plays one shock and advances the progress bar by a third. After the third shock, Complete resets
 * the patient's animator, reports the step to GameControl and destroys the prop.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class PacemakerProp : PropBase
    {

        private Animator m_roleAni;
        public DragStuffBase m_HeadDrag;
        public Transform LineEndPoint;
        /// <summary>
        /// Child "位置/心脏起搏器" of the current patient; both the screen-distance check and the shock
        /// animation are measured against it.
        /// </summary>
        private Transform m_targetTrans;
        /// <summary>
        /// Number of shocks delivered so far; the treatment completes when this reaches 3.
        /// </summary>
        private int QiboCount;
        /// <summary>
        /// 电击器电流
        /// </summary>
        [Header("电击器电流")]
        public ParticleSystem m_electricityEffect;
        /// <summary>
        /// Guide effect parented to the target point; it is created once in OnEndDrag and shown
        /// only while the head is being dragged toward the target.
        /// </summary>
        GameObject tipEffect;
        GameObject dianjifankuiEffect;
        /// <summary>
        /// Gates Check; true only while the head is free to be placed, so one shock cannot be
        /// triggered twice.
        /// </summary>
        bool isCanCheck;
        /// <summary>
        /// Reads m_CurrentPropType, so PropUI must call SetPropType before it; the animator bools
        /// set here stay on until Complete clears them.
        /// </summary>
        public override void Start()
        {
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.GetComponentInChildren<Animator>();
            m_targetTrans = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/心脏起搏器");
            transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            m_DragStuffBase.onEndDrag = OnEndDrag;
            //镜头移动到当前道具
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType);
            //滤镜效果变化
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入起搏器", true);
        }

        /// <summary>
        /// Runs once, when the whole prop is released: it parks the prop at a fixed local position
        /// and switches input over to the head handle.
        /// </summary>
        private void OnEndDrag()
        {
            // The handler is removed and the body's drag component destroyed at once, but the head
            // callbacks are attached only when the 0.5 s tween ends, so the head cannot be used
            // while the prop is still moving.
            m_DragStuffBase.onEndDrag = null;
            transform.DOLocalMove(new Vector3(0.871f, -0.208f, 2.26f), 0.5f).OnComplete(() =>
            {
                m_HeadDrag.isCanDrag = true;
                transform.GetComponent<Collider>().enabled = false;
                m_HeadDrag.onBeginDrag = OnBeginDragHead;
                m_HeadDrag.onDrag = OnDragHead;
                m_HeadDrag.onEndDrag = OnEndDragHead;
                Tip();
                if (tipEffect == null)
                {
                    tipEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.引导提示电击器));
                    tipEffect.transform.parent = m_targetTrans;
                    tipEffect.transform.localPosition = new Vector3(0, -0.02f, 0);
                    tipEffect.transform.localScale = new Vector3(1, 1.3f, 1);
                    tipEffect.SetActive(false);
                }
                // Checking starts only now, after the tween, so early head drags do nothing.
                isCanCheck = true;
            });
            Destroy(m_DragStuffBase);
        }

        private void OnBeginDragHead()
        {
            CancleTip();
            m_electricityEffect.Play();
            if (tipEffect != null)
            {
                tipEffect.SetActive(true);
            }
        }

        /// <summary>
        /// Called on every drag frame; while isCanCheck is false the head moves freely without
        /// triggering a shock.
        /// </summary>
        private void OnDragHead()
        {
            DebugBuild.Log("++++++++++++++" + m_HeadDrag.isCanDrag);
            if (!isCanCheck)
            {
                return;
            }
            Check();
        }

        /// <summary>
        /// Releasing the head away from the target only stops the spark; the next drag restarts it.
        /// </summary>
        private void OnEndDragHead()
        {
            m_electricityEffect.Stop();
        }

        /// <summary>
        /// Projects the target and the head into screen space, so the hit radius is the same at any
        /// camera distance.
        /// </summary>
        private void Check()
        {
            Vector2 tStartPos = Camera.main.WorldToScreenPoint(m_targetTrans.transform.position);
            Vector2 tDragPos = Camera.main.WorldToScreenPoint(m_HeadDrag.transform.position);
            // The radius is a quarter of the screen height: at 1080 pixels, a head within 270
            // pixels of the target counts as a hit.
            if (Vector2.Distance(tStartPos, tDragPos) > Screen.height / 4f)
            {
                return;
            }
            // Both flags are cleared before the coroutine starts, so further drag frames during
            // the animation cannot start a second Qibo.
            isCanCheck = false;
            m_HeadDrag.isCanDrag = false;
            StartCoroutine("Qibo");
            if (tipEffect != null)
            {
                tipEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Ends the treatment: about 1.5 s after FlyOut it hides the progress bar and resets the
        /// camera, then 3.2 s later it clears every stage bool and switches the patient to the idle
        /// state for the current illness.
        /// </summary>
        IEnumerator Complete()
        {
            FlyOut();
            yield return new WaitForSeconds(1.5f);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            m_roleAni.SetBool("进入4级", true);
            PlayHUIFUEffect();
            yield return new WaitForSeconds(3.2f);
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("进入3级", false);
            m_roleAni.SetBool("进入4级", false);
            m_roleAni.SetBool("1衔接进入起搏器", false);
            m_roleAni.SetTrigger("刷新");
            // The bool name is built from the illness enum's name, so the animator needs a
            // matching "恢复…待机状态" parameter for each illness.
            m_roleAni.SetBool("恢复" + GameControl.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
            // The step is reported before the object is destroyed.
            GameControl.Instance.CompletePropStep(this);
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Plays one shock: the head is reparented onto the target, pushed in and pulled back along
        /// Z, then returned to the prop's origin.
        /// </summary>
        IEnumerator Qibo()
        {
            Singleton<CameraManage>.Instance.CameraMoveWihtStringName("老鼠心脏起搏器反馈镜头");
            m_HeadDrag.transform.parent = m_targetTrans;
            m_HeadDrag.transform.DOLocalMove(new Vector3(0.012f, -0.113f, -0.432f), 0.5f);
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.PlaySound(SoundType.YX1703002);
            m_HeadDrag.transform.DOLocalMoveZ(-0.552f, 0.1f);
            yield return new WaitForSeconds(0.1f);
            m_HeadDrag.transform.DOLocalMoveZ(-0.312f, 0.1f);
            yield return new WaitForSeconds(0.1f);
            m_electricityEffect.Stop();
            m_HeadDrag.transform.parent = transform;
            m_HeadDrag.transform.DOLocalMove(Vector3.zero, 0.25f);
            yield return new WaitForSeconds(0.1f);
            // The feedback effect is created once and reused on later shocks.
            if (dianjifankuiEffect == null)
            {
                dianjifankuiEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.电击反馈));
                dianjifankuiEffect.transform.parent = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.GetChild(0);
                dianjifankuiEffect.transform.localPosition = new Vector3(0f, 0f, -0.078f);
                dianjifankuiEffect.transform.localEulerAngles = Vector3.zero;
                dianjifankuiEffect.SetActive(false);
            }
            // Turning it off and then on restarts the effect each shock.
            dianjifankuiEffect.SetActive(false);
            dianjifankuiEffect.SetActive(true);
            m_roleAni.SetBool("进入3级", true);
            yield return new WaitForSeconds(0.2f);
            m_roleAni.SetBool("进入3级", false);

            yield return new WaitForSeconds(0.72f);

            // The bar tweens from the previous third to the new one over 0.3 s: the second shock
            // goes from 1/3 to 2/3, and the third from 2/3 to 1 and then completes.
            QiboCount++;
            float targetvalue = QiboCount / 3f;
            float value = (QiboCount - 1) / 3f;
            DOTween.To(() => { return value; }, x => value = x, targetvalue, 0.3f)
                .OnUpdate(() => { Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, value); });
            if (QiboCount == 3)
            {
                StartCoroutine(Complete());
            }
            else
            {
                // If fewer than three shocks have been given, the camera returns to the prop, and
                // after 1 s the head can be dragged and checked again.
                Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, () => { }, 0f);
                yield return new WaitForSeconds(1f);
                isCanCheck = true;
                m_HeadDrag.isCanDrag = true;
                Tip();
            }
        }
    }
}
