/*
 * Runs the syringe step in two stages. Start points the camera at the prop and enters the
 * injection animation. Ending the first drag, wherever it is released, snaps the syringe onto the
 * role's 针筒 anchor in a fixed pose, turns dragging off and shows an arrow hint. The next
 * begin-drag on this object starts Complete. Complete tweens a 0–100 progress over 1 s that drives
 * the role's allergic effect, the liquid shader, the progress bar and the nozzle blend shape, then
 * flies the prop out, resets the role and reports the step.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class WorkdrumProp : PropBase ,IBeginDragHandler
    {
        /// <summary>
        /// Set when the syringe snaps into place and cleared on the next begin-drag, so Complete
        /// runs at most once.
        /// </summary>
        private bool m_IsCanInto;
        private Transform m_targetTransform;
        /// <summary>
        /// 喷头的BlendShape
        /// </summary>
        public SkinnedMeshRenderer m_SkinnedMeshRenderer;
        public Animator m_CurrentRoleAni;
        /// <summary>
        /// 目标圈圈 圈在手臂打针的转折点位置
        /// </summary>
        private GameObject m_targetCircleEffect;
        /// <summary>
        /// 液体的renderer
        /// </summary>
        [Header("液体的renderer")]
        public MeshRenderer m_YetiRenderer;

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!m_IsCanInto)
            {
                return;
            }
            m_IsCanInto = false;
            transform.Find("白色箭头引导").gameObject.SetActive(false);
            StartCoroutine(Complete());
        }

        private IEnumerator Complete()
        {
            SoundManager.Instance.PlaySound(SoundType.YX1702011, true, bLoadIn: true);
            transform.DOLocalMove(new Vector3(-0.031f, 0.012f, -0.05f), 0.15f);
            //Timer 0.5s  PlayInjuection
            transform.Find("针筒注射特效").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);

            //注射注水液
            SoundManager.Instance.PlaySound(SoundType.YX1702012, true, bLoadIn: true);
            float _Progress = 0f;
           
            DOTween.To(delegate ()
            {
                return _Progress;
            }, delegate (float x)
            {
                _Progress = x;
            }, 100f, 1).OnUpdate(delegate ()
            {
                // The effect and the bar take progress normalised to 0–1, while the blend shape
                // takes the raw 0–100 value.
                Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<MeiMeiRole>().AllergicEffectChange(m_CurrentPropType, _Progress / 100f);
                // _high maps linearly from -0.22 at 0 to 0.22 at 100; for example, 50 gives 0.
                m_YetiRenderer.material.SetFloat("_high", -0.22f + 0.44f * (_Progress / 100));
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, _Progress / 100);
                m_SkinnedMeshRenderer.SetBlendShapeWeight(0, _Progress);
            }).OnComplete(delegate ()
            {
                SoundManager.Instance.PlaySound(SoundType.YX1702013, true, bLoadIn: true);
                // Stop followed by Play restarts the particle burst from the beginning.
                transform.Find("针筒注射特效").GetComponent<ParticleSystem>().Stop();
                transform.Find("针筒注射特效").GetComponent<ParticleSystem>().Play();
                transform.DOLocalMove(new Vector3(-0.03599996f, 0.06799997f, -0.07799999f), 0.15f);
                transform.DOLocalRotate(new Vector3(309.939f, 339.8807f, 14.77107f), 0.15f);
            });

            // The coroutine does not wait for the 1 s tween; FlyOut comes 2 s after the tween
            // starts.
            m_CurrentRoleAni.SetBool("进入4级", false);
            yield return new WaitForSeconds(2f);
            FlyOut();
            yield return new WaitForSeconds(1.6f);

            m_CurrentRoleAni.SetBool("进入1级", false);
            m_CurrentRoleAni.SetBool("进入2级", false);
            m_CurrentRoleAni.SetBool("1衔接进入注射", false);
            m_CurrentRoleAni.SetTrigger("刷新");

            //加载治愈后的美美老师
            m_CurrentRoleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
            //治愈光效
            PlayHUIFUEffect();
            Singleton<CameraManage>.Instance.CameraMoveInitPos();

            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);

            //完成整个阶段的指示
            Singleton<GameControl>.Instance.CompletePropStep(this);

            // The prop destroys itself only after reporting completion to GameControl.
            Destroy(this.gameObject);
        }

        // Use this for initialization
        public override void Start ()
        {
            m_targetTransform = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/针筒");
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate ()
            {
               
                // The hint circle is created once, parented to the target and kept hidden until a
                // drag starts; the null check prevents a second copy.
                if (m_targetCircleEffect == null)
                {
                    m_targetCircleEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.引导提示输液));
                    m_targetCircleEffect.transform.parent = m_targetTransform;
                    m_targetCircleEffect.transform.localEulerAngles = Vector3.zero;
                    m_targetCircleEffect.transform.localPosition = new Vector3(-0.071f, -0.061f, 0.055f);
                    m_targetCircleEffect.transform.localScale = Vector3.one * 0.15f;
                    m_targetCircleEffect.SetActive(false);
                }
            }, 1);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            m_CurrentRoleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_CurrentRoleAni.SetBool("进入1级", true);
            m_CurrentRoleAni.SetBool("进入2级", true);
            m_CurrentRoleAni.SetBool("1衔接进入注射", true);
            m_DragStuffBase.onEndDrag = OnEndDrag;
            m_DragStuffBase.onBeginDrag = OnBeginDragProp;
            m_DragStuffBase.onDrag = OnDragProp;
        }
        private void OnBeginDragProp()
        {
            // The circle exists only after the camera callback, so drags made earlier skip it.
            if(m_targetCircleEffect != null)
            {
                m_targetCircleEffect.SetActive(true);
            }
        }
        private void OnDragProp()
        {
            if (m_targetCircleEffect != null)
            {
                m_targetCircleEffect.SetActive(true);
            }
        }

        private void OnEndDrag()
        {
            if(m_targetCircleEffect != null)
            {
                m_targetCircleEffect.SetActive(false);
            }

            Vector2 target = Camera.main.WorldToScreenPoint(m_targetTransform.position);
            Vector2 pos = Camera.main.WorldToScreenPoint(transform.position);

            {
                //可以给打针的地方层次
                m_DragStuffBase.onEndDrag = null;
                // After the snap, drag callbacks and dragging are turned off; the next stage waits
                // in OnBeginDrag for m_IsCanInto.
                m_DragStuffBase.isCanDrag = false;
                m_IsCanInto = true;
                // Parenting to the anchor makes the fixed local pose follow the role.
                transform.parent = m_targetTransform;
                transform.localPosition = new Vector3(-0.033f	, 0.032f, -0.06f);
                transform.localEulerAngles = new Vector3(334.79f, 346.83f, 10.724f);
                transform.Find("白色箭头引导").gameObject.SetActive(true);
            }
        }

        void Update()
        {
           
        }
    }
}
