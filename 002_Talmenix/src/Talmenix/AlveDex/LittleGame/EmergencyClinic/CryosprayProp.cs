/*
 * Runs the cryospray treatment step. Start hooks the drag callbacks of m_DragStuffBase, moves the
 * camera to the prop, raises the role's animator bools and shows the progress bar. While the prop
 * is held, Check polls whether the role's "位置/冷冻干雾" point is near m_ComparePos on screen, and it
 * adds progress and plays the spray sound only while the two are close. Releasing the drag stops
 * the polling and closes the cap. Reaching 3.5 progress removes the drag component and runs
 * Complete, which restores the role's animation, reports the step to GameControl and destroys the
 * prop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using DG.Tweening;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class CryosprayProp : PropBase
    {

        private Animator m_roleAni;

        public SkinnedMeshRenderer m_skinMesh;

        public Transform CapTrans;

        public Transform NozzleTrans;

        private Transform m_targetTrans;

        private static UnityAction fln;

        public ParticleSystem LengdongEffect;

        public Transform m_ComparePos;

        private bool isCanOpen;

        private float progressTime;

        private bool isFirstDrag = true;
        public override void Start()
        {
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            // Found by path under the current role; Check reads its position on every call, so the
            // role must have this child.
            m_targetTrans = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/冷冻干雾");
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            m_DragStuffBase.onDrag = OnDrag;
            m_DragStuffBase.onEndDrag = OnEndDrag;
            //相机位置转换
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, () =>
            {
                Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().PlayTanshanSound();
            }, 1.0f);

            //动画进入下一级
            m_roleAni.SetBool("进入1级" , true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入冷冻", true);


            //进度条
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
        }

        /// <summary>
        /// Both branches first kill the cap's tweens, including a chained OnComplete tween, so a
        /// close issued halfway through an open cannot be overridden by the leftover open steps.
        /// </summary>
        private void OpenOrCloseCap(bool isOpen)
        {
            if (isOpen)
            {
                SoundManager.Instance.PlaySound(SoundType.YX1701015);
                DOTween.Kill(CapTrans.transform);
                CapTrans.transform.DOLocalMoveY(0.304f, 0.3f).OnComplete(()=> {
                    CapTrans.transform.DOScale(Vector3.zero, 0.2f);
                    LengdongEffect.Play();
                  
                });
            }
            else
            {
                SoundManager.Instance.PlaySound(SoundType.YX1701016);
                DOTween.Kill(CapTrans.transform);
                LengdongEffect.Stop();
                CapTrans.transform.DOScale(Vector3.one, 0.2f).OnComplete(() => { CapTrans.transform.DOLocalMoveY(0.199f, 0.3f); });
                

            }
        }
        private void Check()
        {
            // Both points are projected to screen pixels, so nearness depends on the camera view
            // and not on world distance.
            Vector2 draggingScreenPos = Camera.main.WorldToScreenPoint(m_targetTrans.position);
            Vector2 comparePos = Camera.main.WorldToScreenPoint(m_ComparePos.position);

            // On a 1080-pixel-tall screen the allowed distance is 1080 / 2.5 = 432 pixels.
            if (Vector2.Distance(draggingScreenPos, comparePos) <= Screen.height / 2.5f)
            {
                DebugBuild.Log("progressTime" + progressTime);
                // Progress counts in-range calls, not elapsed seconds: 100 in-range calls give 1.0
                // and a bar value of 0.25. At the 3.5 threshold the bar shows 0.875, not full.
                progressTime += 0.01f;
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, progressTime / 4.0f);

                if (progressTime >= 3.5f)
                {
                    // Polling is cancelled and the drag component destroyed before Complete
                    // starts, so Complete runs only once and no further drag callbacks arrive.
                    CancelInvoke("Check");
                    Destroy(m_DragStuffBase);
                    StartCoroutine(Complete());
                }
                PlayPengWuSound();
            }
            else
            {
               DestoryPengwuSound();

            }
        }

        void PlayPengWuSound()
        {
            // Check calls this on every in-range tick, so the IsPlaying guard keeps the sound from
            // restarting each time.
            if (SoundManager.Instance.IsPlaying(SoundType.YX1701006))
                return;
            SoundManager.Instance.PlaySound(SoundType.YX1701006);
        }

        void DestoryPengwuSound()
        {
            SoundManager.Instance.DestroySound(SoundType.YX1701006, false);
        }

        /// <summary>
        /// Timeline from the finish: the cap closes at 0 s, the recovery effect and FlyOut run at
        /// 0.5 s, the progress bar hides and the camera returns at 2.0 s, and the animator reset
        /// and the destroy happen at 3.4 s.
        /// </summary>
        IEnumerator Complete()
        {
            DestoryPengwuSound();
            OpenOrCloseCap(false);
            yield return new WaitForSeconds(0.5f);
            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<TuziRole>().StagerecoverEffect();
            FlyOut();

            yield return new WaitForSeconds(1.5f);

            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            //相机回到玩家
            Singleton<CameraManage>.Instance.CameraMoveInitPos();

            m_roleAni.SetBool("进入3级", true);
            PlayHUIFUEffect();
            yield return new WaitForSeconds(1.4f);
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("进入3级", false);
            m_roleAni.SetBool("1衔接进入冷冻", false);
            m_roleAni.SetTrigger("刷新");
            // The bool name is built from the illness enum, so with a value X the bool set is
            // "恢复X待机状态".
            m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }

    private void OnBeginDrag()
    {
        isCanOpen = true;
 
            // On the first drag the cap opens and polling starts only after 2 s. Later drags open
            // at once and poll after 1.2 s. isFirstDrag is cleared even when the first drag ends
            // early.
            if (isFirstDrag)
            {
                isFirstDrag = false;
                InvokeRepeating("Check", 2f, 0.01f);
                StartCoroutine("OpenBottle");  
            }
            else
            {
                OpenOrCloseCap(true);
                InvokeRepeating("Check", 1.2f, 0.01f);
            }
            transform.localEulerAngles = new Vector3(20f, 273f, 15.58864f);
        }

        IEnumerator OpenBottle()
        {
            yield return new WaitForSeconds(2f); //第一次时間
            OpenOrCloseCap(true);
        }

        private void OnDrag()
        {
        }

        private void OnEndDrag()
        {
            DestoryPengwuSound();
            // OpenBottle is started by name, so it can be stopped by name here; this keeps the cap
            // from reopening after an early release.
            StopCoroutine("OpenBottle");
            CancelInvoke("Check");
            Tip();
            LengdongEffect.Stop();
            isCanOpen = false;
            OpenOrCloseCap(false);
            transform.localEulerAngles = new Vector3(5.67362f, 269f, 14.7f);
        }


        private void Update()
        {

        }
    }
}
