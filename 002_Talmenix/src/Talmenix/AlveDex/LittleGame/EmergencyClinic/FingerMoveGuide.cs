/*
 * Shows a drag hint for props while enabled. In forced-guide mode, a finger and an effect appear
 * over a randomly chosen draggable PropUI and slide toward LocalEndPos in an endless loop.
 * Otherwise they stay hidden, and every 8 seconds a random draggable target prop pulses in scale.
 * Disabling kills the slide, cancels the repeat and hides the finger.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;
    using DG.Tweening;
    using System.Collections.Generic;

    public class FingerMoveGuide : MonoBehaviour
    {
        public Vector3 LocalStarPos;
        public Vector3 LocalEndPos;
        [Header("提示拖尾")]
        public GameObject TipTrailing;
        public GameObject m_FingerObject;
        public GameObject m_EffectObject;

        private bool isTip;

        void OnEnable()
        {
            if (Singleton<UIManage>.Instance.isNeedForceGuide)
            {
                TipFinger();
            }
            else
            {
                m_FingerObject.SetActive(false);
                m_EffectObject.SetActive(false);
                this.InvokeRepeating("TipScale", 0, 8f);
            }
            isTip = true;
        }

        void TipFinger()
        {
            m_FingerObject.SetActive(true);
            m_EffectObject.SetActive(true);
            //获取到UI物体
            DOTween.Kill(this.transform);
            // Candidates are the PropUI children of PropManage with m_IsCanDrag set. With none,
            // the finger starts from LocalStarPos instead.
            PropUI[] props = PropManage.Instance.GetComponentsInChildren<PropUI>();
            List<PropUI> _canPropUI = new List<PropUI>();
            PropUI prop = null;
            for (int i = 0; i < props.Length; i++)
            {
                if (props[i].m_IsCanDrag)
                {
                    _canPropUI.Add(props[i]);
                }
            }

            if (_canPropUI.Count > 0)
            {
                int _random = UnityEngine.Random.Range(0, _canPropUI.Count);
                prop = _canPropUI[_random];
            }

            if (prop != null)
            {
                // The finger starts at the chosen prop's world position pushed 20 units along
                // world Z, then slides in local space to LocalEndPos.
                this.transform.position = prop.transform.position + new Vector3(0, 0, 20);
            }
            else
            {
                this.transform.localPosition = LocalStarPos;
            }
            // Loops forever, restarting from the start point. The trail object is switched off and
            // on at each loop end so it restarts with the finger.
            this.transform.DOLocalMove(LocalEndPos, 3f).SetLoops(-1, LoopType.Restart).OnStepComplete(delegate {
                TipTrailing.SetActive(false);
                TipTrailing.SetActive(true);
            });
        }

        void TipScale()
        {
            PropUI[] props = PropManage.Instance.GetComponentsInChildren<PropUI>();
            List<PropUI> _canPropUI = new List<PropUI>();
            PropUI prop = null;
            for (int i = 0; i < props.Length; i++)
            {
                if (props[i].m_IsCanDrag && props[i].isTargetProp)
                {
                    _canPropUI.Add(props[i]);
                }
            }

            if (_canPropUI.Count > 0)
            {
                int _random = UnityEngine.Random.Range(0, _canPropUI.Count);
                prop = _canPropUI[_random];
            }

            if (prop != null)
            {
                // Yoyo over 4 loops of 0.25 s: it grows to 1.2x and back twice, 1 s in all, ending
                // at the original scale.
                prop.transform.DOScale(Vector3.one * 1.2f, 0.25f).SetLoops(4, LoopType.Yoyo);
            }
        }

        /// <summary>
        /// Also called from OnDisable, so the next enable begins from LocalStarPos with the finger
        /// hidden.
        /// </summary>
        void CancleTip()
        {
            DOTween.Kill(this.transform);
            this.transform.localPosition = LocalStarPos;
            m_FingerObject.SetActive(false);
            m_EffectObject.SetActive(false);
        }
        void OnDisable()
        {
            CancleTip();
            CancelInvoke("TipScale");
        }
    }
}
