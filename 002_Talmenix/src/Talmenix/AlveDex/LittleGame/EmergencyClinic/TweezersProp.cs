/*
 * Runs a tweezers mini-step where the player drags the tweezers onto thorns on the current cure
 * role, lifts each one and drops it onto a medical plate. Start spawns the plate off to the right,
 * moves the camera, builds the three thorn records and wires the drag callbacks. While dragging,
 * OnDrag calls Check to pick a thorn by raycasting through the tweezer tip, then CheckIsCanThrow
 * to drop the held thorn once the plate has slid in and the tweezers are near it. m_CurrentCi
 * carries the held thorn between these two steps. After the third drop, Complete plays the
 * recovery sequence and reports back to GameControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class TweezersProp : PropBase
    {
        // the thorn held now: the tweezers' own state, not an inspector value
        [System.NonSerialized]
        public TuziCi m_CurrentCi;
        public Animator m_roleAni;
        public SkinnedMeshRenderer m_NieziSkinMesh;
        public Transform m_NieziMouseTrans;
        List<TuziCi> _tipCi = new List<TuziCi>();
        /// <summary>
        /// Plate slots: inside at (0.92, 0, -0.5) and outside at (2.55, 0, -0.5); at start the
        /// plate is placed 1.55 further right, at x = 4.1.
        /// </summary>
        Vector3 panziInPos;
        Vector3 panziOutPos;

        GameObject medicalPlateObject;
        TuziCi headCi, faceCi, handCi;
        /// <summary>
        /// 是否能丢植物刺
        /// </summary>
        bool m_isCanThrowCi;
        /// <summary>
        /// 丢竹刺个数
        /// </summary>
        int m_bachiCount;

        /// <summary>
        /// Stays false until the camera move calls back, so OnDrag ignores input while the camera
        /// is still moving.
        /// </summary>
        bool isCanCheck;

        public override void Start()
        {
            panziInPos = new Vector3(0.92f, 0, -0.5f);
            panziOutPos = new Vector3(2.55f, 0, -0.5f);
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            if (medicalPlateObject == null)
            {
                medicalPlateObject = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetOtherPrefab(OtherObjectType.医用盘));
            }
            medicalPlateObject.transform.position = panziOutPos + new Vector3(1.55f, 0, 0);
            // isCanCheck becomes true only when CameraMovePropPos runs this callback.
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate
            {
                isCanCheck = true;
            }, 1f);
            InitCibao();
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            m_DragStuffBase.onDrag = OnDrag;
            m_DragStuffBase.onEndDrag = OnEndDrag;
            // These bools pose the role for the tweezers; Complete clears the same three later.
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入镊子", true);
            // In the first round the 位置/植物刺伤细菌 object is hidden here and shown again at the end of
            // Complete.
            if (Singleton<GameControl>.Instance.m_CurrentTargetCount == 0)
            {
                //第一轮时，先隐藏细菌的刺伤
                Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/植物刺伤细菌").gameObject.SetActive(false);
            }
        }

        private List<TuziCi> _tuziCi;
        /// <summary>
        /// 初始化植物刺
        /// </summary>
        void InitCibao()
        {
            headCi = new TuziCi();
            headCi.ciName = "头顶";
            // Each site under 植物刺伤位置 must have a 刺 child with a Collider and a 包 child with a
            // SkinnedMeshRenderer; if either is missing, Find returns null and the chained calls
            // throw.
            headCi.ciPar = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/头顶").gameObject;
            headCi.ciTrans = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/头顶").transform.Find("刺");
            headCi.m_BaoSkinmesh = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/头顶").transform.Find("包").GetComponent<SkinnedMeshRenderer>();
            headCi.collder = headCi.ciTrans.GetComponent<Collider>();

            faceCi = new TuziCi();
            faceCi.ciName = "脸";
            faceCi.ciPar = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/脸").gameObject;
            faceCi.ciTrans = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/脸").transform.Find("刺");
            faceCi.m_BaoSkinmesh = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/脸").transform.Find("包").GetComponent<SkinnedMeshRenderer>();
            faceCi.collder = faceCi.ciTrans.GetComponent<Collider>();

            handCi = new TuziCi();
            handCi.ciName = "手臂";
            handCi.ciPar = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/手臂").gameObject;
            handCi.ciTrans = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/手臂").transform.Find("刺");
            handCi.m_BaoSkinmesh = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置/手臂").transform.Find("包").GetComponent<SkinnedMeshRenderer>();
            handCi.collder = handCi.ciTrans.GetComponent<Collider>();

            // List order is head, face, hand; TipCiScale hints the first thorn in this order that
            // is still unpicked.
            _tuziCi = new List<TuziCi>();
            _tuziCi.Add(headCi);
            _tuziCi.Add(faceCi);
            _tuziCi.Add(handCi);
        }

        void TipCiScaleInvole()
        {
            // Cancelling first stops repeated drag starts from stacking timers; the first hint
            // comes after 1 s, then one every 5 s.
            CancelInvoke("TipCiScale");
            InvokeRepeating("TipCiScale", 1f, 5f);
        }

        void TipCiScale()
        {
            // Rebuilt on every call and holds at most one thorn, because the loop breaks at the
            // first enabled collider.
            _tipCi = new List<TuziCi>();
            for (int i = 0; i < _tuziCi.Count; i++)
            {
                if (_tuziCi[i].collder != null && _tuziCi[i].collder.enabled)
                {
                    _tipCi.Add(_tuziCi[i]);
                    break;
                }
            }
            for (int i = 0; i < _tipCi.Count; i++)
            {
                int _index = i;
                // Each pulse grows to 1.5 over 0.25 s for four yoyo loops (1 s); with a single
                // entry the delay i * 0.5 is always 0.
                _tipCi[_index].ciTrans.DOScale(Vector3.one * 1.5f, 0.25f).SetDelay(i * 0.5f).SetLoops(4, LoopType.Yoyo);
            }
        }

        void CancelTipCiScale()
        {
            CancelInvoke("TipCiScale");
            for (int i = 0; i < _tipCi.Count; i++)
            {
                // Only thorns still on the role are reset; a thorn already lifted has its collider
                // disabled and keeps the scale set for the plate.
                if (_tipCi[i].collder.enabled)
                {
                    DOTween.Kill(_tipCi[i].ciTrans.localScale);
                    _tipCi[i].ciTrans.localScale = Vector3.one;
                }
            }
        }

        void Check()
        {
            // Only one thorn can be held; no new pick is made until CheckIsCanThrow clears
            // m_CurrentCi.
            if (m_CurrentCi != null) { return; }

            // Thorns are tested in order head, face, hand, and at most one catch starts per drag
            // update.
            if (IsCheckRay(headCi))
            {
                StartCoroutine(CatchCi(headCi));
            }
            else if (IsCheckRay(faceCi))
            {
                StartCoroutine(CatchCi(faceCi));
            }
            else if (IsCheckRay(handCi))
            {
                StartCoroutine(CatchCi(handCi));
            }
        }

        bool IsCheckRay(TuziCi _tuziCi)
        {
            // Projects the tweezer tip to the screen and casts a camera ray back through it, so a
            // thorn counts as hit whenever it lies under the tip on screen, whatever its depth;
            // disabled colliders are not hit by Unity raycasts.
            Vector2 nieziPos = Camera.main.WorldToScreenPoint(m_NieziMouseTrans.position);
            Ray ray = Camera.main.ScreenPointToRay(nieziPos);
            RaycastHit[] hits = Physics.RaycastAll(ray);

            // RaycastAll returns an empty array when nothing is hit, so the loop decides the
            // result.
            if (hits != null)
            {
                foreach (RaycastHit hit in hits)
                {
                    if (hit.collider == _tuziCi.collder)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        IEnumerator CatchCi(TuziCi _tuziCi)
        {
            CancelTipCiScale();
            //拔刺动画
            if (_tuziCi.ciName == "头顶" || _tuziCi.ciName == "脸")
            {
                // The bool is held for one frame to fire the pull animation; head and face share
                // 进入3级, and the hand uses 进入4级.
                m_roleAni.SetBool("进入3级", true);
                yield return new WaitForEndOfFrame();
                m_roleAni.SetBool("进入3级", false);
            }
            else
            {
                m_roleAni.SetBool("进入4级", true);
                yield return new WaitForEndOfFrame();
                m_roleAni.SetBool("进入4级", false);
            }
            //拔刺特效
            GameObject _effect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.拔刺));
            _effect.transform.position = _tuziCi.ciTrans.position;
            Destroy(_effect, 1);

            //能叼起竹刺
            m_CurrentCi = _tuziCi;
            // Disabling the collider takes the thorn out of later raycasts and hints; dragging
            // stays off until the 0.15 s tweezer close finishes.
            _tuziCi.collder.enabled = false;
            m_DragStuffBase.isCanDrag = false;
            // The thorn follows the tweezer tip at zero offset; hand and face get fixed local
            // rotations, and the head thorn keeps its current local rotation.
            _tuziCi.ciTrans.parent = m_NieziMouseTrans;
            _tuziCi.ciTrans.localPosition = Vector3.zero;
            if (_tuziCi.ciName == "手臂")
            {
                _tuziCi.ciTrans.localEulerAngles = new Vector3(2.708127f, 109.1009f, 354.6592f);
            }
            else if (_tuziCi.ciName == "脸")
            {
                _tuziCi.ciTrans.localEulerAngles = new Vector3(49.25634f, 175.4167f, 263.9601f);
            }
            FlowerUtility.SetLayer(_tuziCi.ciTrans.gameObject, 30, true, true);

            //镊子动画
            float i = 0;
            SoundManager.Instance.PlaySound(SoundType.YX1704001);
            // Closes the tweezers by tweening blend shape 0 from 0 to 60 over 0.15 s; the weight
            // returns to 0 when the thorn is dropped.
            DOTween.To(() => i, x => i = x, 60, 0.15f).
                OnUpdate(delegate
                {
                    m_NieziSkinMesh.SetBlendShapeWeight(0, i);
                });
            //刺血包动画
            float j = 0;
            // The swelling blend shape rises over 1.5 s: to 40 for the head and 20 for face or
            // hand in the first round, and to 100 in later rounds.
            if (Singleton<GameControl>.Instance.m_CurrentTargetCount == 0)
            {
                //第一轮时
                float __tarValue = 20;
                switch (_tuziCi.ciName)
                {
                    case "头顶":
                        __tarValue = 40;
                        break;
                    case "手臂":
                        __tarValue = 20;
                        break;
                    case "脸":
                        __tarValue = 20;
                        break;
                    default:
                        break;
                }
                DOTween.To(() => j, x => j = x, __tarValue, 1.5f).
                    OnUpdate(delegate
                    {
                        _tuziCi.m_BaoSkinmesh.SetBlendShapeWeight(0, j);
                    });
            }
            else
            {
                DOTween.To(() => j, x => j = x, 100, 1.5f).
                    OnUpdate(delegate
                    {
                        _tuziCi.m_BaoSkinmesh.SetBlendShapeWeight(0, j);
                    });
            }

            // The plate slides in, and throwing is allowed only when that 0.5 s move completes.
            MedicalPlateInOrOut(true);
            yield return new WaitForSeconds(0.15f);
            m_DragStuffBase.isCanDrag = true;
        }

        void ScalePanzi()
        {
            // Four yoyo loops of 0.25 s to scale 1.1 (1 s), repeated every 3.8 s starting 2 s
            // after BeginSaclePanzi.
            medicalPlateObject.transform.DOScale(Vector3.one * 1.1f, 0.25f).SetLoops(4, LoopType.Yoyo);
        }

        void CancleScalePanzi()
        {
            CancelInvoke("ScalePanzi");
            DOTween.Kill(medicalPlateObject.transform.localScale);
            medicalPlateObject.transform.localScale = Vector3.one;
        }

        void BeginSaclePanzi()
        {
            InvokeRepeating("ScalePanzi", 2f, 3.8f);
        }

        void CheckIsCanThrow()
        {
            // A drop needs a held thorn and the plate fully slid in.
            if (m_CurrentCi == null || !m_isCanThrowCi) { return; }

            Vector2 nieziPos = Camera.main.WorldToScreenPoint(transform.position);
            Vector2 medicalPlatePos = Camera.main.WorldToScreenPoint(medicalPlateObject.transform.position);
            // The distance is measured in screen pixels from the tweezers' own position to the
            // plate; for example, on a 1080 px tall screen the threshold is 400 px.
            if (Vector2.Distance(nieziPos, medicalPlatePos) < Screen.height / 2.7f)
            {
                CancleScalePanzi();
                SoundManager.Instance.PlaySound(SoundType.YX1704006);
                // The drop slot is the plate's 位置 child at index m_bachiCount (0, 1, then 2), so
                // the plate prefab needs at least three slots.
                m_CurrentCi.ciTrans.parent = medicalPlateObject.transform.Find("位置").GetChild(m_bachiCount).transform;
                m_NieziSkinMesh.SetBlendShapeWeight(0, 0);
                m_CurrentCi.ciTrans.DOLocalMove(Vector3.zero, 0.3f).SetEase(Ease.OutCubic);
                m_CurrentCi.ciTrans.DOScale(Vector3.one * 4, 0.3f);
                if (m_CurrentCi.ciName == "手臂")
                {
                    m_CurrentCi.ciTrans.localEulerAngles = new Vector3(32.55705f, 219.4764f, 326.8409f);
                }
                else if (m_CurrentCi.ciName == "脸")
                {
                    m_CurrentCi.ciTrans.localEulerAngles = new Vector3(32.55705f, 219.4764f, 326.8409f);
                }
                else if (m_CurrentCi.ciName == "头顶")
                {
                    m_CurrentCi.ciTrans.localEulerAngles = new Vector3(0, 285.01f, 220.9103f);
                }

                m_CurrentCi = null;
                // Progress tweens to m_bachiCount / 3; after the second drop, for example, it
                // reaches about 0.667.
                m_bachiCount++;
                float j = 0;
                DOTween.To(() => j, x => j = x, m_bachiCount / 3f, 0.3f).
                    OnUpdate(() => { Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, j); }).
                    OnComplete(() =>
                    {
                        // Thorn hints restart once the progress tween ends, except after the last
                        // thorn.
                        if (m_bachiCount != 3) { TipCiScaleInvole(); }
                    });

                // On the third drop the drag component is destroyed, so no more drag callbacks
                // arrive while Complete runs.
                if (m_bachiCount == 3)
                {
                    StartCoroutine(Complete());
                    Destroy(m_DragStuffBase);
                }
            }
        }

        /// <summary>
        /// A timed sequence of about 7.6 s: it waits 0.5 s, sends the plate out, waits 0.5 s,
        /// destroys the plate and flies the tweezers out, then waits 1.5 s. It then resets the
        /// progress display and camera and plays the recovery, and after 5.12 s restores the
        /// animator, notifies GameControl and destroys itself.
        /// </summary>
        IEnumerator Complete()
        {
            UmengCollect.Event(EventName.镊子完成数);
            yield return new WaitForSeconds(0.5f);
            MedicalPlateInOrOut(false);
            yield return new WaitForSeconds(0.5f);
            Destroy(medicalPlateObject);
            FlyOut();
            yield return new WaitForSeconds(1.5f);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            m_roleAni.SetBool("进入5级", true);
            PlayHUIFUEffect();
            yield return new WaitForSeconds(5.12f);
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("进入5级", false);
            m_roleAni.SetBool("1衔接进入镊子", false);
            m_roleAni.SetTrigger("刷新");
            // The idle bool name is built from the illness type's string form.
            m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
            if (Singleton<GameControl>.Instance.m_CurrentTargetCount == 0)
            {
                //第一轮时，小熊的刺伤变成细菌的刺伤
                Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/植物刺伤细菌").gameObject.SetActive(true);
            }
            // GameControl is told the step is finished before this object is destroyed.
            Singleton<GameControl>.Instance.CompletePropStep.Invoke(this);
            Destroy(gameObject);
        }

        void MedicalPlateInOrOut(bool isIn)
        {
            // Sliding in also starts the plate pulses; sliding out clears m_isCanThrowCi at once,
            // so nothing can be dropped while the plate leaves.
            if (isIn)
            {
                BeginSaclePanzi();
                medicalPlateObject.transform.DOMove(panziInPos, 0.5f).OnComplete(delegate
                {
                    m_isCanThrowCi = true;
                });
            }
            else
            {
                m_isCanThrowCi = false;
                medicalPlateObject.transform.DOMove(panziOutPos, 0.5f);
            }
        }

        void OnBeginDrag()
        {
            // Each drag start reschedules the thorn hints.
            TipCiScaleInvole();
        }

        void OnDrag()
        {
            if (!isCanCheck) { return; }
            Check();
            CheckIsCanThrow();
        }

        void OnEndDrag()
        {
            // Releasing the tweezers restarts the prop's own pulse from PropBase and stops the
            // thorn hints.
            Tip();
            CancelTipCiScale();
        }
    }
}
