/*
 * Drives one germ: it faces the main camera each frame, bobs along its local z, shows a wobbling
 * hint circle on request and dissolves when melted. DynalysorProp reads isMelt to count progress
 * and calls ShowCircleEffect, HideCircleEffect and Melt from its spray checks.
 */
using DG.Tweening;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class Germ : MonoBehaviour
    {
        /// <summary>
        /// Melt sets this at its start, before the dissolve finishes, so callers count the germ as
        /// gone at once.
        /// </summary>
        public bool isMelt;
        
        [Header("细菌圈")]
        public ParticleSystem m_CircleEffect;
        [Header("细菌消融特效")]
        public ParticleSystem m_MeltEffect;

        public Tweener _rotateTweener;

        public void Melt()
        {
            isMelt = true;
            float value = 0;
            SoundManager.Instance.PlaySound ( SoundType.YX1701012);
            m_MeltEffect.Play();
            var meshRender = GetComponentInChildren<MeshRenderer>();
            // _Amount rises from 0 to 1 over 0.5 s on the material of the first child
            // MeshRenderer, and then that renderer is hidden.
            DOTween.To(() => value, x => value = x, 1, 0.5f).OnUpdate(() =>
            {
                meshRender.material.SetFloat("_Amount", value);
            }).OnComplete(() =>
            {
                isMelt = true;
                meshRender.enabled = false;
            });

            HideCircleEffect();
        }
        
        /// <summary>
        /// 显示细菌提示特效
        /// </summary>
        public void ShowCircleEffect()
        {
            // Called on every spray check; the isPlaying guard stops a new endless wobble tween
            // from being created each time.
            if (m_CircleEffect.isPlaying)
            {
                return;
            }
            // Adds 30° about local z over 0.1 s and yoyos forever. The tween runs in the late
            // update phase, after Update's LookAt.
            _rotateTweener = transform.DOLocalRotate(Vector3.forward * 30, 0.1f, RotateMode.LocalAxisAdd).SetLoops(-1, LoopType.Yoyo).SetUpdate(UpdateType.Late);
            m_CircleEffect.gameObject.SetActive(true);
            m_CircleEffect.Play();
        }
        
        /// <summary>
        /// 关闭细菌提示特效
        /// </summary>
        public void HideCircleEffect()
        {
            if (_rotateTweener != null)
            {
                // Kill(false) stops the wobble where it is instead of jumping to its end value.
                _rotateTweener.Kill(false);
            }
            m_CircleEffect.Stop();
            m_CircleEffect.gameObject.SetActive(false);
        }

        // Use this for initialization
        void Start()
        {
            float x_z = transform.localPosition.z;
            // Endless 1.5 s yoyo between the starting z and a point 0.01 further along z.
            transform.DOLocalMoveZ(x_z + 0.01f, 1.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

            // A germ with no assigned circle gets one from the 细菌圈植物刺伤 effect prefab, placed 0.02
            // above its origin.
            if (m_CircleEffect == null)
            {
                var e = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.细菌圈植物刺伤));
                e.transform.parent = transform;
                e.transform.localPosition = new Vector3(0, 0.02f, 0);
                m_CircleEffect = e.GetComponent<ParticleSystem>();
                m_CircleEffect.transform.localEulerAngles = Vector3.zero;
            }

        }

        // Update is called once per frame
        void Update()
        {
            transform.LookAt(Camera.main.transform);
        }

    }
}
