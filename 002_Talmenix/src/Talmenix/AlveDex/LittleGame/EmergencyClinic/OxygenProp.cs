/*
 * Runs the oxygen step in stages. When the drag of the prop ends, its own dragging is disabled,
 * the progress bar appears, and the prop moves into place. The 罩子 child (m_DragMianzhao) is then
 * attached to a point on the patient, and the Nieqiu bulb is enabled. Each bulb squeeze reaches
 * OnAddCount through AddCountAction and advances the bar by a third. On the third squeeze,
 * Complete brings the 罩子 back, plays the recovery sequence, reports the step to GameControl and
 * destroys the prop.
 */
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 氧气罩
    /// </summary>
    public class OxygenProp : PropBase
    {
        private Animator m_roleAni;
        /// <summary>
        /// 中心的捏球
        /// </summary>
        private Nieqiu m_niezi;
        /// <summary>
        /// 面罩拖拽
        /// </summary>
        private DragStuffBase m_DragMianzhao;
        /// <summary>
        /// 目标面罩位置
        /// </summary>
        private Transform m_targetMianzhaoTran;

        /// <summary>
        /// Squeezes reported so far; the third one finishes the step.
        /// </summary>
        private int AddCount;

        public UnityAction AddCountAction;

        public override void Start()
        {
            m_roleAni = RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();

            m_DragMianzhao = transform.Find("氧气罩/罩子").GetComponent<DragStuffBase>();
            m_DragStuffBase.onEndDrag = OnEndDrag;
            transform.localEulerAngles = new Vector3(343, 180, 0);
            m_niezi = transform.GetComponentInChildren<Nieqiu>();

            m_targetMianzhaoTran = RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/氧气罩");


            // OnAddCount is attached only when no handler is set, so Start never adds it twice. A
            // handler assigned before Start keeps it out.
            if (AddCountAction == null)
            {
                AddCountAction += OnAddCount;
            }

            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入氧气罩", true);


            CameraManage.Instance.CameraMovePropPos(m_CurrentPropType,null,1);
        }


        private void OnAddCount()
        {
            AddCount++;
            // The bar animates from the previous third to the new one over 0.3 s. For example, the
            // second squeeze goes from 0.333 to 0.667.
            float endValue = AddCount / 3f;
            float startValue = (AddCount - 1) / 3f;
            DOTween.To(() => startValue, x => startValue = x, endValue, 0.3f).OnUpdate(() =>
            {
                PropProgressManage.Instance.SetProgress(m_CurrentPropType, startValue);
            });
            if (AddCount == 3)
            {
                DebugBuild.Log("完成氧气罩");
                // Destroying the Nieqiu component removes only that script, so further clicks no
                // longer reach OnAddCount while the bulb object stays visible.
                Destroy(m_niezi);
                StartCoroutine(Complete());
            }
        }
        private IEnumerator Complete()
        {
            // The 罩子 is moved back under the prop's first child, at its origin, so it leaves with
            // the prop during FlyOut. 进入3级 then holds for 4 s before all animator booleans are
            // cleared and 刷新 fires.
            m_DragMianzhao.transform.parent = transform.GetChild(0);
            m_DragMianzhao.transform.DOLocalMove(Vector3.zero, 0.5f);
            yield return new WaitForSeconds(0.5f);
            FlyOut();
            yield return new WaitForSeconds(1.5f);
            CameraManage.Instance.CameraMoveInitPos();
            PropProgressManage.Instance.ShowSingleOrHideProgress(m_CurrentPropType,false);
            m_roleAni.SetBool("进入3级", true);
            PlayHUIFUEffect();
            yield return new WaitForSeconds(4);
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("1衔接进入氧气罩", false);
            m_roleAni.SetBool("进入3级", false);
            m_roleAni.SetTrigger("刷新");
            m_roleAni.SetBool("恢复" + GameControl.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
            GameControl.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }

        /// <summary>
        /// Captured when the prop reaches its final spot, just before FitMianzhao. The hint pulse
        /// and its cancel scale from this value.
        /// </summary>
        private Vector3 mianzhaoInitScale;
        /// <summary>
        /// "氧气罩"的罩子，收起的动画，和中间的捏球
        /// </summary>
        private void FitMianzhao()
        {
            // The 罩子 loses its collider, dragging and end-drag handler. It is then reparented to
            // the patient's 位置/氧气罩 point with zero rotation and slid to its origin over 0.5 s. The
            // bulb becomes clickable only when that move completes.
            SoundManager.Instance.PlaySound(SoundType.YX1703015, true);
            m_DragMianzhao.GetComponent<Collider>().enabled = false;
            m_DragMianzhao.isCanDrag = false;
            m_DragMianzhao.onEndDrag = null;

            m_DragMianzhao.transform.parent = m_targetMianzhaoTran;
            m_DragMianzhao.transform.localEulerAngles = Vector3.zero;
            m_DragMianzhao.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.5f).OnComplete(() =>
            {
                //开启捏球
                m_niezi.Init();
            });
        }
        private void OnEndDragMianzhao()
        {

        }
        private void BeginDragMianzhao()
        {
            CancelTipMianzhao();
        }

        void TipScaleMianzhao()
        {
            // Four 0.15 s yoyo loops enlarge the 罩子 by 0.3 and return it, twice. TipMianzhao
            // repeats this every 4 s after a 3 s delay.
            m_DragMianzhao.transform.DOScale(mianzhaoInitScale + Vector3.one * 0.3f, 0.15f).SetLoops(4, LoopType.Yoyo);
        }

        /// <summary>
        /// 提示
        /// </summary>
        void TipMianzhao()
        {
            InvokeRepeating("TipScaleMianzhao", 3, 4);
        }
        /// <summary>
        /// 取消提示
        /// </summary>
        void CancelTipMianzhao()
        {
            CancelInvoke("TipScaleMianzhao");
            DOTween.Kill(m_DragMianzhao.transform);
            m_DragMianzhao.transform.localScale = mianzhaoInitScale;
        }
        private void OnEndDrag()
        {
            // Ending the prop's own drag locks it: collider, drag flag, handler and component are
            // all switched off, so this drag cannot run again.
            GetComponent<Collider>().enabled = false;
            m_DragStuffBase.isCanDrag = false;
            m_DragStuffBase.onEndDrag = null;
            m_DragStuffBase.enabled = false;
            PropProgressManage.Instance.ShowSingleOrHideProgress(m_CurrentPropType,true);
            // After 0.5 s the prop slides to a fixed local position over 0.5 s, and only then is
            // the 罩子 fitted.
            this.InvokeWaitForSeconds(() =>
            {
                transform.DOLocalMove(new Vector3(0.383f, -0.126f, 1.589f), 0.5f).OnComplete(() =>
                {

                    mianzhaoInitScale = m_DragMianzhao.transform.localScale;
                    FitMianzhao();
                });
            },0.5f);

        }
    }
}
