/*
 * Runs the stethoscope step of the clinic mini-game. The player drags the prop onto the patient,
 * then drags its head over randomly chosen listening points until the one picked as correct is
 * found. Start wires the drag callbacks, builds the candidate points from the patient's child
 * transforms and moves the camera. The camera callback sets isCanMove, which the placement
 * coroutine waits for. While the head is dragged, NewCheck polls every 0.1 s with a screen-space
 * raycast: a wrong point plays a two-second wave and drops out of play, and the right one runs
 * CompleteStep, which reports to GameControl and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Talmenix.Alvedex;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class EchometerProp : PropBase
    {
        /// <summary>
        /// A separate draggable for the stethoscope head; its dragging is switched on only after
        /// the body has finished moving onto the patient.
        /// </summary>
        public DragStuffBase m_DragHead;
        public Transform m_TargetTransform;
        private GameObject effectHave;
        private GameObject effectNone;
        private GameObject effectHeadWave;
        private GameObject tipEffect;
        /// <summary>
        /// Every child under the patient's listening-position node, each paired with its collider.
        /// m_CurrentListenTarget is the random subset whose colliders stay enabled, and
        /// m_RightListenTarget is one member of that subset.
        /// </summary>
        public List<ListenTarget> m_AllListenTarget;
        public List<ListenTarget> m_CurrentListenTarget;
        public ListenTarget m_RightListenTarget;

        /// <summary>
        /// Set only by the camera-move callback in Start; MoveTingzhenqi2rightPos yields each frame
        /// until it is true, so the prop never moves before the camera arrives.
        /// </summary>
        bool isCanMove;
        public override void Start()
        {
            // The body's end-drag starts placement, while the three head callbacks drive the
            // search for the right point.
            m_DragStuffBase.onEndDrag = OnDragEndAll;
            m_DragHead.onDrag = OnDragHead;
            m_DragHead.onBeginDrag = OnBeginDragHead;
            m_DragHead.onEndDrag = OnEndDragHead;

            Transform listenPos = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/听诊器位置");
            int targrtIndex = UnityEngine.Random.Range(0, listenPos.childCount);
            m_TargetTransform = listenPos.GetChild(targrtIndex);


            // Must run before any dragging, since ShowOrHideTip, NewCheck, ChooseRightTarget and
            // CompleteStep all read the lists it fills.
            RangeTarget();
            // For the RoleType.老鼠 role, the prop's local rotation is reset to zero.
            if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                transform.localEulerAngles = Vector3.zero;
            }
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, () =>
            {
                isCanMove = true;
            });
        }

        /// <summary>
        /// Rebuilds both target lists from the patient's current hierarchy and draws the right
        /// target. The patient object is found fresh through RoleManage rather than cached.
        /// </summary>
        void RangeTarget()
        {
            Transform listenPos = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/听诊器位置");
            m_AllListenTarget = new List<ListenTarget>();
            m_CurrentListenTarget = new List<ListenTarget>();
            for (int i = 0; i < listenPos.childCount; i++)
            {
                ListenTarget listenTarget = new ListenTarget()
                {
                    _transform = listenPos.GetChild(i),
                    _collider = listenPos.GetChild(i).GetComponent<Collider>()
                };
                m_AllListenTarget.Add(listenTarget);
            }


            // Unity's integer Random.Range excludes its upper bound and the loop below is
            // inclusive. With 5 points, for example, CurrentTargetCount is 2, 3 or 4, so 3, 4 or 5
            // targets are added.
            int CurrentTargetCount = UnityEngine.Random.Range(2, m_AllListenTarget.Count);
            List<int> records = new List<int>();
            for (int i = 0; i <= CurrentTargetCount; i++)
            {
                // Each pick passes the indices chosen so far, held in records, to Utility.Range.
                int current = Utility.Range(0, m_AllListenTarget.Count, records.ToArray());
                records.Add(current);
                m_CurrentListenTarget.Add(m_AllListenTarget[current]);
            }

            // Every collider is switched off first, and only the chosen subset is switched back
            // on. This way, raycasts in CheckRay can only hit candidate points.
            for (int i = 0; i < m_AllListenTarget.Count; i++)
            {
                m_AllListenTarget[i]._collider.enabled = false;
            }
            for (int i = 0; i < m_CurrentListenTarget.Count; i++)
            {
                m_CurrentListenTarget[i]._collider.enabled = true;
            }

            // The correct point is drawn uniformly from the enabled subset, so it always has an
            // active collider at the start.
            m_RightListenTarget = m_CurrentListenTarget[UnityEngine.Random.Range(0, m_CurrentListenTarget.Count)];
        }
        /// <summary>
        /// Adds one guide effect at each candidate point, parented to it at local zero and scaled
        /// to 0.2. The null check keeps repeat calls from stacking a second effect on the same
        /// point.
        /// </summary>
        void CreateTipEffect()
        {
            for (int i = 0; i < m_CurrentListenTarget.Count; i++)
            {
                if (m_CurrentListenTarget[i].tipEffect == null)
                {
                    m_CurrentListenTarget[i].tipEffect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.引导提示听诊器));
                    m_CurrentListenTarget[i].tipEffect.transform.parent = m_CurrentListenTarget[i]._transform;
                    m_CurrentListenTarget[i].tipEffect.transform.localPosition = Vector3.zero;
                    m_CurrentListenTarget[i].tipEffect.transform.localScale = Vector3.one * 0.2f;
                }
            }

        }

        /// <summary>
        /// Clearing the callback and isCanDrag makes this run only once. The progress bar is shown
        /// before the prop starts moving.
        /// </summary>
        void OnDragEndAll()
        {
            m_DragStuffBase.onEndDrag = null;
            m_DragStuffBase.isCanDrag = false;
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            StartCoroutine(MoveTingzhenqi2rightPos());
        }

        /// <summary>
        /// Waits for the camera, then plays the patient's listening pose and tweens the prop to its
        /// stored placement.
        /// </summary>
        IEnumerator MoveTingzhenqi2rightPos()
        {
            while (!isCanMove)
            {
                yield return null;
            }

            RoleAniInProp(true);

            // The lookup key is the role type's name followed by a fixed suffix, so
            // GameObjectPosition needs one entry per role type.
            TransformInformation tf = transform.GetComponent<GameObjectPosition>().GetInformation(Singleton<GameControl>.Instance.m_CurrentCubeRoleType + "听诊器位置");
            Vector3 worldPos = tf._position;

            // After the 0.5 s move, the idle effect is attached under the lower part and the
            // body's collider is turned off. The head then becomes draggable and the guide effects
            // appear.
            transform.DOMove(worldPos, 0.5f).OnComplete(() =>
            {
                effectNone = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.听诊器无));
                effectNone.transform.parent = transform.Find("dj_听诊器下");
                effectNone.transform.localPosition = Vector3.zero;
                effectNone.transform.localEulerAngles = Vector3.zero;
                effectNone.transform.localScale = Vector3.one;
                transform.GetComponent<Collider>().enabled = false;
                m_DragHead.isCanDrag = true;
                CreateTipEffect();
            });
            // The upper part grows to 2.5 times its size over the same 0.5 s as the move. Once its
            // local move finishes, the head is given that 2.5 scale as its new base.
            transform.Find("dj_听诊器上").DOScale(Vector3.one * 2.5f, 0.5f);
            transform.Find("dj_听诊器上").transform.DOLocalMove(new Vector3(0.62002541f, 0.577f, 0.427f), 0.5f).OnComplete(() =>
            {
                m_DragHead.UpdateInitScale(Vector3.one * 2.5f);
            });

            // The connecting pipe's radius is set at once, without a tween.
            transform.GetComponentInChildren<BezierPipe>().r = 0.015f;

            // The lower part scales to 10 over 0.5 s, alongside the other tweens.
            transform.Find("dj_听诊器下").DOScale(Vector3.one * 10, 0.5f);

        }

        /// <summary>
        /// CancelInvoke comes first, so repeated begin-drag events never leave two polling loops
        /// running.
        /// </summary>
        void OnBeginDragHead()
        {
            CancelInvoke("NewCheck");
            InvokeRepeating("NewCheck", 0.1f, 0.1f);
            ShowOrHideTip(true);
        }

        /// <summary>
        /// Only toggles effects that still exist; a target whose effect was destroyed after a wrong
        /// pick is skipped.
        /// </summary>
        void ShowOrHideTip(bool isShow)
        {
            for (int i = 0; i < m_CurrentListenTarget.Count; i++)
            {
                if (m_CurrentListenTarget[i].tipEffect != null)
                {
                    m_CurrentListenTarget[i].tipEffect.SetActive(isShow);
                }
            }
        }

        void OnDragHead()
        {
        }
        /// <summary>
        /// Polling stops when the head is released, so points are tested only while it is being
        /// dragged.
        /// </summary>
        void OnEndDragHead()
        {
            CancelInvoke("NewCheck");
        }

        /// <summary>
        /// Tests each candidate in list order. On the right point, ChooseRightTarget disables every
        /// candidate collider, so raycasts later in the same pass can no longer report a hit.
        /// </summary>
        void NewCheck()
        {
            for (int i = 0; i < m_CurrentListenTarget.Count; i++)
            {
                if (CheckRay(m_CurrentListenTarget[i]))
                {
                    if (m_CurrentListenTarget[i] == m_RightListenTarget)
                    {
                        CancelInvoke("NewCheck");
                        StartCoroutine(CompleteStep());
                        ChooseRightTarget();
                    }
                    else
                    {
                        CancelInvoke("NewCheck");
                        StartCoroutine(FindWrongTarget(m_CurrentListenTarget[i]));
                    }
                }
            }
        }


        /// <summary>
        /// Ends the search: every candidate collider is disabled and every remaining guide effect
        /// is destroyed.
        /// </summary>
        void ChooseRightTarget()
        {
            for (int i = 0; i < m_CurrentListenTarget.Count; i++)
            {
                m_CurrentListenTarget[i]._collider.enabled = false;
                if (m_CurrentListenTarget[i].tipEffect != null)
                {
                    Destroy(m_CurrentListenTarget[i].tipEffect);
                }
            }
        }

        /// <summary>
        /// Wrong-pick feedback. The wave effect is created once and reused, also by CompleteStep.
        /// The wrong point loses its guide effect and collider, so it stays out of play for the
        /// rest of the step. After two seconds the sound and wave stop and polling restarts,
        /// whether or not the head is still held.
        /// </summary>
        IEnumerator FindWrongTarget(ListenTarget _listentarget)
        {
            if (effectHeadWave == null)
            {
                effectHeadWave = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.听诊器波));
                effectHeadWave.transform.parent = transform.Find("dj_听诊器上/上");
                effectHeadWave.transform.localPosition = new Vector3(-0.0909f, -0.0375f, 0.0152f);
                effectHeadWave.transform.localScale = Vector3.one;
                effectHeadWave.transform.localEulerAngles = Vector3.zero;
            }

            SoundManager.Instance.PlaySound(SoundType.YX1701002);
            effectHeadWave.SetActive(true);
            ShowOrHideTip(false);
            Destroy(_listentarget.tipEffect);
            _listentarget._collider.enabled = false;
            // The head's component stays disabled for the two-second pause and is re-enabled
            // afterwards.
            m_DragHead.enabled = false;
            DebugBuild.Log("选择了错误的目标");
            yield return new WaitForSeconds(2);
            SoundManager.Instance.DestroySound(SoundType.YX1701002);
            effectHeadWave.SetActive(false);
            ShowOrHideTip(true);
            m_DragHead.enabled = true;
            CancelInvoke("NewCheck");
            InvokeRepeating("NewCheck", 0.1f, 0.1f);
        }

        /// <summary>
        /// Projects the head's world position to screen and casts a ray from the main camera
        /// through that pixel. Returns true if any hit, at any depth, is the target's own collider.
        /// Only enabled colliders can be hit, which is how RangeTarget, FindWrongTarget and
        /// ChooseRightTarget decide what counts.
        /// </summary>
        bool CheckRay(ListenTarget _listenTarget)
        {
            Vector2 screenPos = Camera.main.WorldToScreenPoint(m_DragHead.transform.position);
            Ray ray = Camera.main.ScreenPointToRay(screenPos);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            if (hits == null)
            {
                return false;
            }
            foreach (RaycastHit item in hits)
            {
                if (item.collider == _listenTarget._collider)
                {
                    return true;
                }
            }

            return false;
        }


        private void Check()
        {
            Vector3 targetScreenPos = Camera.main.WorldToScreenPoint(m_TargetTransform.transform.position);
            Vector3 curHeadScreenPos = Camera.main.WorldToScreenPoint(m_DragHead.transform.position);
            if (Vector2.Distance(curHeadScreenPos, targetScreenPos) < Screen.height / 14f)
            {
                Destroy(tipEffect);
                DebugBuild.Log("听诊器找到了正确位置");
                m_DragHead.onDrag = null;
                m_DragHead.onBeginDrag = null;
                m_DragHead.onEndDrag = null;
                StartCoroutine("CompleteStep");
                CancelInvoke("Check");
                Destroy(effectNone);
                effectHave = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.听诊器有));
                effectHave.transform.parent = transform.Find("dj_听诊器下");
                effectHave.transform.localPosition = Vector3.zero;
                effectHave.transform.localEulerAngles = Vector3.zero;
                effectHave.transform.localScale = Vector3.one;

                effectHeadWave = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.听诊器波));
                effectHeadWave.transform.parent = transform.Find("dj_听诊器上/上");
                effectHeadWave.transform.localPosition = new Vector3(-0.0909f, -0.0375f, 0.0152f);
                effectHeadWave.transform.localScale = Vector3.one;
                effectHeadWave.transform.localEulerAngles = Vector3.zero;
            }
        }
        /// <summary>
        /// Success sequence. The wave effect is reused if a wrong pick already made it, and the
        /// idle effect is swapped for the active one. After the voice plays, the head is locked.
        /// FlyOut runs 2 s later, and after another 1.5 s the patient animation, camera and
        /// progress bar are restored. The step is then reported and the prop destroyed.
        /// </summary>
        IEnumerator CompleteStep()
        {
            if (effectHeadWave == null)
            {
                effectHeadWave = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.听诊器波));
                effectHeadWave.transform.parent = transform.Find("dj_听诊器上/上");
                effectHeadWave.transform.localPosition = new Vector3(-0.0909f, -0.0375f, 0.0152f);
                effectHeadWave.transform.localScale = Vector3.one;
                effectHeadWave.transform.localEulerAngles = Vector3.zero;
            }


            Destroy(effectNone);
            effectHave = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.听诊器有));
            effectHave.transform.parent = transform.Find("dj_听诊器下");
            effectHave.transform.localPosition = Vector3.zero;
            effectHave.transform.localEulerAngles = Vector3.zero;
            effectHave.transform.localScale = Vector3.one;
            effectHeadWave.SetActive(true);

            PlayDiagnoseVoice();
            m_DragHead.GetComponent<Collider>().enabled = false;
            m_DragHead.isCanDrag = false;
            m_DragHead.enabled = false;

            yield return new WaitForSeconds(2);

            FlyOut();

            yield return new WaitForSeconds(1.5f);

            RoleAniInProp(false);

            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            PlayHUIFUEffect();
            // CompletePropStep is called before Destroy, so GameControl receives this component
            // while it still exists.
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(this.gameObject);

        }
        /// <summary>
        /// Maps the current illness to a diagnosis voice. Any illness not listed keeps the fever
        /// voice set as the default.
        /// </summary>
        void PlayDiagnoseVoice()
        {
            string IllnessID = string.Empty;
            VoiceType hint = VoiceType.发烧;
            switch (Singleton<GameControl>.Instance.m_CurrentIllnessType)
            {
                case IllnessType.烫伤:
                    IllnessID = "vYX17005";
                    hint = VoiceType.手臂烫伤;
                    break;
                case IllnessType.植物刺伤:
                    IllnessID = "vYX17006";
                    hint = VoiceType.植物刺伤;
                    break;
                case IllnessType.过敏:
                    IllnessID = "vYX17007";
                    hint = VoiceType.过敏;
                    break;
                case IllnessType.窒息:
                    IllnessID = "vYX17008";
                    hint = VoiceType.缺氧;
                    break;
                case IllnessType.结石:
                    IllnessID = "vYX17009";
                    hint = VoiceType.结石;
                    break;
                case IllnessType.心脏病:
                    IllnessID = "vYX17010";
                    hint = VoiceType.心脏病;

                    break;
                case IllnessType.小伤口:
                    IllnessID = "vYX17011";
                    hint = VoiceType.小伤口;
                    break;
                case IllnessType.红眼病:
                    IllnessID = "vYX17012";
                    hint = VoiceType.红眼病;
                    break;
                case IllnessType.发烧:
                    IllnessID = "vYX17013";
                    hint = VoiceType.发烧;
                    break;
                default:
                    break;
            }
            SoundManager.Instance.PlayVoice(hint);
        }

        /// <summary>
        /// Entering sets three Animator bools. Leaving clears them, fires the refresh trigger and
        /// sets a recovery bool whose name embeds the illness enum's name, so the controller needs
        /// one such parameter per illness.
        /// </summary>
        void RoleAniInProp(bool isIn)
        {
            Animator m_CurrentAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            if (isIn)
            {
                m_CurrentAni.SetBool("进入1级", true);
                m_CurrentAni.SetBool("进入2级", true);
                m_CurrentAni.SetBool("1衔接进入听诊", true);
            }
            else
            {
                m_CurrentAni.SetBool("进入1级", false);
                m_CurrentAni.SetBool("进入2级", false);
                m_CurrentAni.SetBool("1衔接进入听诊", false);
                m_CurrentAni.SetTrigger("刷新");
                m_CurrentAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType + "待机状态", true);
            }
        }
        private void Update()
        {
        }
    }
}
