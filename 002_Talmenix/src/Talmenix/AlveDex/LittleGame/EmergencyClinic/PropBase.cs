/*
 * Drives the shared behaviour of draggable treatment props. Awake caches the DragStuffBase and the
 * starting scale, and gives the drag component CancleTip so it can stop the hint pulse.
 * SetPropType fills in the prop type, the target flag and the PropUI. Tip and CancleTip start and
 * stop a repeating scale pulse. FlyOut slides the prop right along X, and PlayHUIFUEffect spawns a
 * recovery effect on the cured role. Subclasses override Start, SetPropType, OnBeginUseProp and
 * OnEndUseProp.
 */
using UnityEngine;
using DG.Tweening;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class PropBase : MonoBehaviour
    {
        public PropType m_CurrentPropType;
        
        public bool m_isTargetProp;

        public PropUI m_PropUI;

        public DragStuffBase m_DragStuffBase;

        /// <summary>
        /// Baseline scale captured in Awake; TipScale and CancleTip reset to it, so repeated pulses
        /// never grow the prop.
        /// </summary>
        public Vector3 InitLocalScale;
        Tweener tipTweener;
        private void Awake()
        {
            // Awake expects a DragStuffBase on the same GameObject; without one, the CancleTip
            // assignment below throws.
            m_DragStuffBase = GetComponent<DragStuffBase>();
            InitLocalScale = transform.localScale;
            m_DragStuffBase.CancleTip = CancleTip;
        }

        public virtual void Start()
        {

        }

        public void FlyOut()
        {
            // Distance and duration depend on the type; for example, 针筒 moves 1 unit over 2.5 s,
            // and any unlisted type moves 1 unit over 2 s, relative to the position at the time of
            // the call.
            switch (m_CurrentPropType)
            {
                case PropType.冷冻干雾:
                    transform.DOMoveX(transform.position.x + 1f, 2f);
                    break;
                case PropType.心脏起搏器:
                    transform.DOMoveX(transform.position.x + 2f, 1.5f);
                    break;
                case PropType.听诊器:
                    transform.DOMoveX(transform.position.x + 2f, 1.5f);
                    break;
                case PropType.体温计:
                    transform.DOMoveX(transform.position.x + 2f, 1.5f);
                    break;
                case PropType.消毒喷雾:
                    transform.DOMoveX(transform.position.x + 2f, 3f);
                    break;
                case PropType.氧气罩:
                    transform.DOMoveX(transform.position.x + 2f, 2f);
                    break;
                case PropType.药瓶:
                    transform.DOMoveX(transform.position.x + 2f, 2.5f);
                    break;
                case PropType.眼药水:
                    transform.DOMoveX(transform.position.x + 2f, 2.5f);
                    break;
                case PropType.针筒:
                    transform.DOMoveX(transform.position.x + 1f, 2.5f);
                    break;
                default:
                    transform.DOMoveX(transform.position.x + 1f, 2f);
                    break;
            }
        }
        public void PlayHUIFUEffect()
        {
            // Only the target prop plays the recovery effect and sound; other props return here.
            if(m_isTargetProp == false) { return; }
            // Default effect for any role type other than the three checked below.
            EffectName _name = EffectName.病人恢复;
            if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                _name = EffectName.病人恢复老鼠;
            }
            else if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.美美老师)
            {
                _name = EffectName.病人恢复美美老师;
            }
            else if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.兔子)
            {
                _name = EffectName.病人恢复兔子;
            }
            GameObject _huifuEffect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(_name));
            // Attaching via parent keeps the world pose, so for a role outside the three branches
            // below the effect stays where it was instantiated.
            _huifuEffect.transform.parent = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.GetChild(0);
            if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                _huifuEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
                _huifuEffect.transform.localPosition = new Vector3(0, 0, 0);
            }
            else if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.兔子)
            {
                _huifuEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
                _huifuEffect.transform.localPosition = Vector3.zero;
            }
            else if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.美美老师)
            {
                _huifuEffect.transform.localEulerAngles = new Vector3(0, -0.022f, 0);
                _huifuEffect.transform.localPosition = Vector3.zero;
            }
            SoundManager.Instance.PlaySound(SoundType.YX1704008);
            // The effect object removes itself after 5 seconds.
            Destroy(_huifuEffect, 5);
        }

        public void Tip()
        {
            // First pulse comes 3 s after the call, then one every 3 s until CancleTip cancels
            // every pending TipScale invoke.
            InvokeRepeating("TipScale", 3f, 3);
        }
        public void CancleTip()
        {
            CancelInvoke("TipScale");
            DOTween.Kill(tipTweener);
            transform.localScale = InitLocalScale;
        }

        void TipScale()
        {
            transform.localScale = InitLocalScale;
            // Four yoyo loops of 0.15 s grow the prop by 0.3 and back twice, which takes 0.6 s and
            // fits inside the 3 s repeat.
            tipTweener = transform.DOScale(InitLocalScale + Vector3.one * 0.3f, 0.15f).SetLoops(4, LoopType.Yoyo);
        }

        /// <summary>
        /// Stores the three values; overrides can add their own setup.
        /// </summary>
        public virtual void SetPropType(PropUI _propUI, PropType _type, bool _isTargetProp)
        {
            m_CurrentPropType = _type;
            m_isTargetProp = _isTargetProp;
            m_PropUI = _propUI;
        }

        /// <summary>
        /// 拖动道具图标，开始拖动道具（播放道具特效）时
        /// </summary>
        public virtual void OnBeginUseProp()
        {

        }
        /// <summary>
        /// 松手，完成使用道具（解屏蔽，病人飞出）时
        /// </summary>
        public virtual void OnEndUseProp()
        {

        }

    }
}
