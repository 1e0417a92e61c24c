/*
 * Runs the medicine-bottle feeding step. After the camera reaches the prop, dragging opens the
 * bottle and polls Check, which drops medicine from the bottle mouth. A feeding is counted when
 * the aim point is near the role's mouth target while the role's animator is in state
 * MM_heyao_xianjie. Animator state callbacks on the role open and close that window, and callbacks
 * on the bottle scale the cork. Five feedings clear the drag callbacks and run Complete, which
 * resets the role to its recovered idle state, reports to GameControl and destroys the prop.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class MedicineBottleProp : PropBase
    {
        /// <summary>
        /// Mouth target under the current role; the distance between its first two children sets
        /// the hit radius in Check.
        /// </summary>
        public Transform m_TargetTransform;
        /// <summary>
        /// 识别的点
        /// </summary>
        [Header("准心")]
        public Transform m_BottleFitPos;
        /// <summary>
        /// Where each drop effect spawns, and where the fall distance in Check is measured from.
        /// </summary>
        [Header("瓶口点")]
        public Transform m_BottlePos;

        //瓶子动画
        private Animator m_BottleAni;

        //投喂的时间
        public float feedTime = 0;

        //是否可以识别
        private bool isCanCheck;

        //动画机
        private AnimationStateMachine[] _animStateMachine;
        /// <summary>
        /// Behaviours on the bottle animator; their enter callbacks drive the cork scale.
        /// </summary>
        private AnimationStateMachine[] bottleStateMachine;
        /// <summary>
        /// True only while the role's animator is inside MM_heyao_xianjie; a feeding counts only
        /// then.
        /// </summary>
        private bool isCanDrop;
        //药水的特效
        private GameObject DropEffect;
        public Animator m_RoleAni;

        //瓶塞的transform
        public Transform m_CorkBone;

        /// <summary>
        /// Feedings counted so far; five finish the step and give progress feedCount / 5.
        /// </summary>
        private int feedCount =0;
        /// <summary>
        /// Set 0.7 s after a drag starts, or on entering MM_heyao_xianjie, and cleared when a drag
        /// ends. No drop spawns while it is false.
        /// </summary>
        private bool isFit;

        // Use this for initialization
        public override void Start()
        {
            // Check does nothing until the camera-move callback opens isCanCheck.
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate ()
            {
                isCanCheck = true;
            }, 1);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            m_TargetTransform = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/药瓶");
            m_BottleAni = GetComponentInChildren<Animator>();
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            m_DragStuffBase.onDrag = OnDrag;
            m_DragStuffBase.onEndDrag = OnEndDrag;

            Animator YaoAnim = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            // Subscribes to every AnimationStateMachine behaviour on the role's animator; the
            // handlers filter by full path hash.
            _animStateMachine = YaoAnim.GetBehaviours<AnimationStateMachine>();
            for (int i = 0; i < _animStateMachine.Length; i++)
            {
                _animStateMachine[i].EnterStateCallback += OnInHeyaoAni;
                _animStateMachine[i].ExitStateCallback += OnExitHeyaoAni;
            }
            bottleStateMachine = m_BottleAni.GetBehaviours<AnimationStateMachine>();
            for (int i = 0; i < bottleStateMachine.Length; i++)
            {
                bottleStateMachine[i].EnterStateCallback += OnBottleAniEnter;
                bottleStateMachine[i].ExitStateCallback += OnBottleAniExit;
            }
            RoleAniInProp(true);
            m_RoleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
        }
        private void LateUpdate()
        {
        }
        private void OnBottleAniEnter(Animator ani,int pathHash)
        {
            // Hashes are compared with full paths that include the layer prefix. Entering 摇晃
            // shrinks the cork to zero, while 合上 and 打开 restore it. Each branch first kills the
            // running cork tweens so an earlier scale tween cannot override the new one.
            if (pathHash == Animator.StringToHash("Base Layer.摇晃"))
            {
                DOTween.Kill(m_CorkBone);
                m_CorkBone.DOScale(Vector3.zero, 0.3f);
            }
            if (pathHash == Animator.StringToHash("Base Layer.合上"))
            {
                DOTween.Kill(m_CorkBone);
                m_CorkBone.DOScale(Vector3.one, 0.3f);
            }
            if (pathHash == Animator.StringToHash("Base Layer.打开"))
            {
                DOTween.Kill(m_CorkBone);
                m_CorkBone.DOScale(Vector3.one, 0.3f);
            }
        }
        private void OnBottleAniExit(Animator ani, int pathHash)
        {

        }
        private void OnInHeyaoAni(Animator ani, int pathHash)
        {
            if (pathHash == Animator.StringToHash("Base Layer.MM_heyao_xianjie"))
            {
                isCanDrop = true;
                isFit = true;
            }
        }
        private void OnExitHeyaoAni(Animator ani, int pathHash)
        {
            if (pathHash == Animator.StringToHash("Base Layer.MM_heyao_xianjie"))
            {
                // Leaving the state closes the feeding window, even in the middle of a drag.
                isCanDrop = false;
            }
        }
        private void OnBeginDrag()
        {
            // Check runs every 0.01 s. A new drop is made only when DropEffect is null, so the
            // drop rate is set by the 1.5 s effect lifetime and not by the poll.
            InvokeRepeating("Check", 0.1f, 0.01f);
            m_BottleAni.Play("打开");
            SoundManager.Instance.PlaySound(SoundType.YX1702010, true, bLoadIn: true);
            m_BottleFitPos.GetChild(0).gameObject.SetActive(true);

            // Restarting the 0.7 s timer on each drag keeps an earlier drag's pending ISCanFit
            // from setting isFit too soon.
            CancelInvoke("ISCanFit");
            Invoke("ISCanFit", 0.7f);
        }

        private void PlayEatMedicineSound()
        {
            // Called on every poll while no drop is live, so this check keeps the sound from
            // restarting.
            if(SoundManager.Instance.IsPlaying(SoundType.YX1702003))
            {
                return;
            }
            SoundManager.Instance.PlaySound(SoundType.YX1702003, true, bLoadIn: true);
        }
        private void DestoryEatMedicineSound()
        {
            SoundManager.Instance.DestroySound(SoundType.YX1702003);
        }

        private void OnDrag()
        {
        }
        private void OnEndDrag()
        {
            // Ending a drag stops polling, closes the bottle and clears isFit, so the next drag
            // waits 0.7 s again before dropping.
            CancelInvoke("Check");

            m_BottleAni.Play("合上");
            Tip();
            m_BottleFitPos.GetChild(0).gameObject.SetActive(false);
            CancelInvoke("ISCanFit");
            isFit = false;
        }
        /// <summary>
        /// 开始喂药
        /// </summary>
        /// <param name="isIn"></param>
        private void RoleAniInProp(bool isIn)
        {
            // Only the true case sets bools; false leaves the animator unchanged.
            Animator roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            if (isIn)
            {
                roleAni.SetBool("进入1级", true);
                roleAni.SetBool("进入2级", true);
                roleAni.SetBool("1衔接进入喝药", true);
            }
        }

        /// <summary>
        /// Clears the entry bools, fires 刷新 and sets the recovered idle bool for the current
        /// illness, the same reset that Complete performs.
        /// </summary>
        private void Return2Daiji()
        {
            Animator roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            roleAni.SetBool("进入3级", false);
            roleAni.SetBool("进入1级", false);
            roleAni.SetBool("进入2级", false);
            roleAni.SetBool("1衔接进入喝药", false);
            roleAni.SetTrigger("刷新");

            roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
        }
        /// <summary>
        /// Timeline: after 0.1 s the bottle closes and the healing effect plays, FlyOut follows 1 s
        /// later, and 1 s after that the role is reset, the camera returns and the step is
        /// reported.
        /// </summary>
        private IEnumerator Complete()
        {
            m_BottleFitPos.GetChild(0).gameObject.SetActive(false);
            Animator roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            yield return new WaitForSeconds(0.1f);
            CancelInvoke("Check");
            m_BottleAni.Play("合上");
            roleAni.SetBool("进入3级", true);
            PlayHUIFUEffect();
            yield return new WaitForSeconds(1);
            FlyOut();
            yield return new WaitForSeconds(1);

            //加载治愈后的美美老师
            roleAni.SetBool("进入3级", false);
            roleAni.SetBool("进入1级", false);
            roleAni.SetBool("进入2级", false);
            roleAni.SetBool("1衔接进入喝药", false);
            roleAni.SetTrigger("刷新");

            roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);

            Singleton<CameraManage>.Instance.CameraMoveInitPos();

            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);

            //完成整个阶段的指示
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }
        private void Drop()
        {
        }

        private void ISCanFit()
        {
            isFit = true;
        }

        private void Check()
        {
            if (isCanCheck == false)
                return;
            Vector2 pos = Camera.main.WorldToScreenPoint(m_TargetTransform.transform.position);
            Vector2 pos2 = Camera.main.WorldToScreenPoint(m_BottleFitPos.transform.position);
            // The hit radius scales with the target: the screen distance between its first two
            // children plus one twelfth of the screen height. For example, children 40 px apart on
            // a 1080 px screen give 40 + 90 = 130 px.
            float checkDistance = Vector2.Distance(Camera.main.WorldToScreenPoint(m_TargetTransform.transform.GetChild(0).position), Camera.main.WorldToScreenPoint(m_TargetTransform.transform.GetChild(1).position));
            // Only one drop is in flight at a time; a new one is made only after the previous
            // effect has been destroyed and nulled.
            if (DropEffect == null)
            {
                PlayEatMedicineSound();
                if (isFit)
                {
                    DropEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.药瓶水));
                    DropEffect.transform.position = m_BottlePos.position;
                }
                if (Vector2.Distance(pos, pos2) <= checkDistance + Screen.height / 12f && isCanDrop && isFit)
                {
                    feedCount += 1;
                    Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, feedCount / 5f);
                    if (feedCount >= 5)
                    {
                        //先清除所有的拖拽事件
                        m_DragStuffBase.onBeginDrag = null;
                        m_DragStuffBase.onDrag = null;
                        m_DragStuffBase.onEndDrag = null;
                        //医疗状态开始

                        DebugBuild.Log(m_CurrentPropType.ToString() + "喂好药了");

                        StartCoroutine("Complete");
                        CancelInvoke("Check");
                    }

                    //药水滴到嘴巴后 会把这个药水的特效 滴到嘴巴里吞进去
                    //喝药吞咽的动画
                    //这个Invokw是0.15秒是因为 动画播放的太快 所以加了延迟0.15秒的效果
                    MonoBehaviourExtension.InvokeWaitForSeconds(this, delegate ()
                    {
                        m_RoleAni.SetTrigger("喝药吞咽");
                        GameObject YaoEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.药水溅));
                        YaoEffect.transform.position = m_TargetTransform.position + new Vector3(0.01f, 0.01f, 0f);
                    }, 0.15f);

                }
                float time = 0.35f;
                // Fall time assumes a speed of 0.11 screen heights per 0.35 s and is capped at
                // 0.35 s. On a 1080 px screen the speed is about 339 px/s, so 68 px gives 0.2 s
                // and 170 px gives about 0.5 s, which is capped to 0.35 s.
                float speed = (Screen.height * 0.11f) / 0.35f;
                float distance = Vector2.Distance(Camera.main.WorldToScreenPoint(m_TargetTransform.transform.position), Camera.main.WorldToScreenPoint(m_BottlePos.transform.position));
                DebugBuild.Log("距离" + distance + "bili" + distance / Screen.height);
                time = distance / speed;
                if (time >= 0.35f)
                {
                    time = 0.35f;
                }

                //如果时间越充裕 药水越可以掉在张开的嘴巴中
                if (isFit)
                {
                    // The effect is hidden after the fall time and destroyed at 1.5 s; nulling it
                    // then lets the next poll spawn another drop.
                    MonoBehaviourExtension.InvokeWaitForSeconds(this, delegate ()
                    {
                        DropEffect.SetActive(false);
                    }, time);

                    MonoBehaviourExtension.InvokeWaitForSeconds(this, delegate ()
                    {
                        Destroy(DropEffect);
                        DropEffect = null;
                        DebugBuild.Log("asdfasdfasdfasdf");
                    }, 1.5f);
                }
            }               
        }

        private void Update()
        {
        }
    }
}
