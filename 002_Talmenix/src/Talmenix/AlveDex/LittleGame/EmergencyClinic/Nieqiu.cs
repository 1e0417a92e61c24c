/*
 * Handles a clickable bulb under OxygenProp. After Init, each click squeezes the bulb mesh, plays
 * sounds and smoke, and 1.2 s later reports one squeeze to the parent through AddCountAction.
 * Clicks are blocked during those 1.2 s. A scale-pulse hint repeats every 3 s while the bulb waits
 * for a click.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    //氧气罩的捏球
    public class Nieqiu : MonoBehaviour, IPointerClickHandler
    {
        ///是否能够点击喷气
        public bool isCanClick = false;

        public SkinnedMeshRenderer m_SkinMesh;

        private OxygenProp m_oxyGenProp;
        private Vector3 InitLocalScale;

        [Header("氧气罩冒烟")]
        public ParticleSystem m_yanqizhaoEffect;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks before Init, or within 1.2 s of a squeeze, are ignored.
            if (!isCanClick)
            {
                return;
            }
            CancelTip();
            SendOxygen();
        }

        private void TipScale()
        {
            // Four 0.15 s yoyo loops scale the bulb up by 0.3 on each axis and back, twice, for
            // 0.6 s in total.
            transform.DOScale(InitLocalScale + Vector3.one * 0.3f, 0.15f).SetLoops(4, LoopType.Yoyo);
        }

        /// <summary>
        /// 提示,放大缩小捏球
        /// </summary>
        private void Tip()
        {
            InvokeRepeating("TipScale", 3, 3);
        }
        /// <summary>
        /// 取消捏球提示
        /// </summary>
        private void CancelTip()
        {
            CancelInvoke("TipScale");
            // Kills any running pulse on this transform and restores the scale captured in Init.
            DOTween.Kill(transform);
            transform.localScale = InitLocalScale;
        }

        /// <summary>
        /// 喷出氧气
        /// </summary>
        private void SendOxygen()
        {
            SoundManager.Instance.PlaySound(SoundType.YX1704003,true);
            SoundManager.Instance.PlaySound ( SoundType.YX1703016);
            m_yanqizhaoEffect.Play();
            isCanClick = false;
            float value = 0;
            // Two yoyo loops drive the blend weight 0→100 and then back to 0 over 1.2 s in
            // total, the same time as the delayed re-enable below.
            DOTween.To(() => value, x => value = x, 100, 0.6f).SetLoops(2, LoopType.Yoyo).OnUpdate(() =>
            {
                m_SkinMesh.SetBlendShapeWeight(0, value);
            }).OnComplete(() =>
            {
            });
            // After 1.2 s clicks reopen, the hint restarts, and the parent is told that one
            // squeeze finished. OxygenProp.Start attaches the handler, so this relies on Start
            // having run.
            this.InvokeWaitForSeconds(() =>
            {
                Tip();
                isCanClick = true;
                if (m_oxyGenProp.AddCountAction != null)
                {
                    m_oxyGenProp.AddCountAction();
                }
            }, 1.2f);
        }

        public void Init()
        {
            isCanClick = true;
            //开启可点击
            GetComponent<Collider>().enabled = true;

            m_SkinMesh = GetComponentInChildren<SkinnedMeshRenderer>();
            m_oxyGenProp = GetComponentInParent<OxygenProp>();
            // Captured here, so TipScale and CancelTip work relative to the size at Init.
            InitLocalScale = transform.localScale;

            InvokeRepeating("TipScale", 3, 3);
        }
    }
}
