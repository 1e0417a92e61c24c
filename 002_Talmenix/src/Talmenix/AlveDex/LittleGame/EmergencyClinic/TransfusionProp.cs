/*
 * Runs the infusion step. Start raises the role's animator flags, shows the progress bar and moves
 * the camera. The first drag spawns an infusion stand, hides any scene placeholder stand, shows an
 * arrow guide and starts a repeating pulse on the stand. Dropping the bottle near the stand's
 * target point hands control to the stand's needle and ends dragging. OnComplete later runs the
 * recovery sequence, reports to GameControl and destroys the prop, and OnDestroy then removes the
 * stand and restores the placeholder.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class TransfusionProp : PropBase
    {
        public Animator m_roleAni;
        public GameObject m_Bottle;
        public GameObject m_Infusionshelf;
        public GameObject m_bottleshelf;
        public Transfusionneedle m_Transfusionneedle;
        public Transform m_TargetPos;
        public GameObject sceneJiazi;
        public override void Start()
        {
            m_DragStuffBase.onEndDrag = OnEndDrag;
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType,null,1f);
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_roleAni.SetBool("进入1级",true);
            m_roleAni.SetBool("进入2级",true);
            m_roleAni.SetBool("1衔接进入输液",true);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType,true);
        }
        void OnBeginDrag()
        {
            // The stand is created only on the first drag; later drags reuse it and only re-show
            // the guide.
            if (m_Infusionshelf == null)
            {
                m_Infusionshelf = Instantiate(Singleton<SourceManage>.Instance.GetOtherPrefab(OtherObjectType.输液架子)) as GameObject;
                m_Transfusionneedle = m_Infusionshelf.GetComponentInChildren<Transfusionneedle>();
                m_TargetPos = m_Infusionshelf.transform.Find("瓶子目标点");
                sceneJiazi = GameObject.Find("假输液架子(Clone)");
                if (sceneJiazi != null)
                {
                    sceneJiazi.SetActive(false);
                }
            }
            m_Infusionshelf.transform.Find("白色箭头引导").gameObject.SetActive(true);
            TipJiaziInvoke();
        }
        void TipJiaziInvoke()
        {
            // Cancelling first keeps repeated drags from stacking several pulses. The first pulse
            // comes after 1 second, then one every 3 seconds.
            CancelInvoke("TipJiazi");
            InvokeRepeating("TipJiazi",1,3);
        }
        /// <summary>
        /// Kills any tween that is mid-pulse and snaps the stand back to its 1.5 resting scale.
        /// </summary>
        private void CancleTipJiazi()
        {
            CancelInvoke("TipJiazi");
            m_Infusionshelf.transform.DOKill();
            m_Infusionshelf.transform.localScale = Vector3.one * 1.5f;
        }
        void TipJiazi()
        {
            // Four yoyo loops of 0.25 seconds grow and shrink twice, about one second per pulse,
            // and end at the starting scale.
            m_Infusionshelf.transform.DOScale(Vector3.one * 1.65f,0.25f).SetLoops(4,LoopType.Yoyo);
        }
        public void OnComplete()
        {
            StartCoroutine(Complete());
        }
        IEnumerator Complete()
        {
            UmengCollect.Event(EventName.输液完成数);
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType,false);
            m_roleAni.SetBool("进入4级",true);
            PlayHUIFUEffect();
            // Waits 3.44 seconds on the level-4 animation before clearing the flags raised in
            // Start.
            yield return new WaitForSeconds(3.44f);
            m_roleAni.SetBool("进入1级",false);
            m_roleAni.SetBool("进入2级",false);
            m_roleAni.SetBool("1衔接进入输液",false);
            m_roleAni.SetBool("进入4级",false);
            m_roleAni.SetTrigger("刷新");
            m_roleAni.SetBool("恢复"+Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString()+"待机状态",true);
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(this.gameObject);

        }
        void OnDestroy()
        {
            if (m_Infusionshelf !=null)
            {
                Destroy(m_Infusionshelf);
                // The placeholder is restored only when this prop spawned its own stand, which
                // matches when it was hidden.
                if (sceneJiazi != null)
                {
                    sceneJiazi.SetActive(true);
                }
            }
            
        }
        
        void OnEndDrag()
        {
            // Relies on OnBeginDrag having already created the stand and found the target point.
            m_Infusionshelf.transform.Find("白色箭头引导").gameObject.SetActive(false);
            CancleTipJiazi();
            Vector2 itemScreenPos = Camera.main.WorldToScreenPoint(m_TargetPos.position);
            Vector2 mouseScreenPos = Camera.main.WorldToScreenPoint(this.transform.position);
            // Converting to Vector2 drops depth. The threshold is a quarter of screen height, 270
            // pixels at 1080.
            if (Vector2.Distance(itemScreenPos,mouseScreenPos) < Screen.height / 4f)
            {
                SoundManager.Instance.PlaySound(SoundType.YX1703013,true);
                m_Bottle.SetActive(false);
                // Passes this prop to the needle for the rest of the step, and destroys the drag
                // handler so the bottle is not dragged again.
                m_Transfusionneedle.Init(this);
                Destroy(m_DragStuffBase);
                return;
            }
            // A miss leaves the stand and bottle in place and calls Tip.
            Tip();
        }
    }
}
