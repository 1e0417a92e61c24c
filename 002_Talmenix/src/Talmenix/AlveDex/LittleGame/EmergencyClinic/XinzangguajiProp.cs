/*
 * Runs the heart-scanner treatment step. The player first drags the scanner itself. When that drag
 * ends, the camera focuses on it, the screen turns on, and each child DragXueguan is placed at a
 * different slot under RangePosPar and made draggable. Each vessel snapped in calls SucceenOne.
 * The third success starts Complete, which plays the heart animation, turns the scanner off,
 * restores the role's animator state and reports the step to GameControl. TipScale periodically
 * pulses vessels that are still draggable, and DragXueguan pauses and restarts those pulses around
 * each drag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using DG.Tweening;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using System.Collections.Generic;
using Talmenix.Alvedex;
using bbb.v1;


namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class XinzangguajiProp : PropBase
    {
        /// <summary>
        /// Counts snapped vessels; 3 is the completion point used by SucceenOne and TipScale.
        /// </summary>
        public int SucceedCount;

        public Animator m_roleAni;

        public GameObject Heart;
        public GameObject OpenScreen;
        public GameObject CloseScreen;

        public Transform RangePosPar;

        public GameObject AniHeart;
        GameObject scannerStaringEffect; //扫描仪开机特效
        GameObject closeEffect;
        public override void Start()
        {
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_DragStuffBase.onEndDrag = OnEndDrag;

            // Detaches from the parent so the world-space moves in OnEndDrag and Complete are not
            // offset by a parent transform.
            transform.parent = null;
            m_roleAni.SetBool("进入1级" , true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入扫描仪", true);

        }

        public void TipScaleXueguan()
        {
            CancelInvoke("TipScale");
            // Restarts the hint cycle: the first pulse comes 3 s from now, then one every 6 s.
            InvokeRepeating("TipScale", 3f, 6f);
        }

        public void StopTipXueguan()
        {
            CancelInvoke("TipScale");
            DragXueguan[] tianxians = transform.GetComponentsInChildren<DragXueguan>();
            for (int i = 0; i < tianxians.Length; i++)
            {
                if (!tianxians[i].drag)
                {
                    DOTween.Kill(tianxians[i].transform.localScale);
                    tianxians[i].transform.localScale = Vector3.one;
                }
            }
        }
        /// <summary>
        /// Each pulse is 4 yoyo loops of 0.15 s, so 0.6 s, and the delay of i × 0.6 s plays them
        /// one after another: the third draggable vessel starts at 1.2 s.
        /// </summary>
        private void TipScale()
        {
            if (SucceedCount >= 3)
            {
                return;
            }
            SoundManager.Instance.PlayVoice(VoiceType.拖动血管恢复心脏跳动吧);
            DragXueguan[] tianxians = transform.GetComponentsInChildren<DragXueguan>();
            List<DragXueguan> canPullLines = new List<DragXueguan>();
            for (int i = 0; i < tianxians.Length; i++)
            {
                if (tianxians[i].isCanDrag)
                {
                    canPullLines.Add(tianxians[i]);
                }
            }
            for (int i = 0; i < canPullLines.Count; i++)
            {
                canPullLines[i].transform.DOScale(Vector3.one * 1.3f, 0.15f).SetLoops(4, LoopType.Yoyo).SetDelay(i * 0.15f * 4);
            }
        }

        /// <summary>
        /// Runs only once, because m_DragStuffBase is destroyed at the end of this method.
        /// </summary>
        private void OnEndDrag()
        {
            transform.DOMove(new Vector3(-0.3643f, 0.7352324f, 1.237134f), 0.5f);
            //移动摄像机到心脏跳动道具焦距
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            // Captured by the callback so each vessel receives a slot index that has not been
            // handed out before; it is passed to Utility.Range as the indices already taken.
            List<int> PosIndex = new List<int>();
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, () =>
            {
                TipScaleXueguan();
                SoundManager.Instance.PlaySound(SoundType.YX1703007);

                //扫描仪开机特效
                if (scannerStaringEffect == null)
                {
                    scannerStaringEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.扫描仪开机));
                    scannerStaringEffect.transform.parent = transform;
                    scannerStaringEffect.transform.localPosition = new Vector3(0, 0, -0.011f);
                    scannerStaringEffect.transform.localScale = new Vector3(0.38f, 0.38f, 1);
                    scannerStaringEffect.transform.localEulerAngles = Vector3.zero;
                }


                this.InvokeWaitForSeconds(() =>
                {
                    OpenScreen.SetActive(true);
                    Heart.SetActive(true);
                    CloseScreen.SetActive(false);
                    // The scanner's own collider is turned off so that pointer presses reach the
                    // vessels it now enables.
                    transform.GetComponent<Collider>().enabled = false;
                    DragXueguan[] tianxians = transform.GetComponentsInChildren<DragXueguan>();
                    for (int i = 0; i < tianxians.Length; i++)
                    {
                        // Assumes RangePosPar has at least as many children as there are vessels.
                        int rndIndex = Utility.Range(0, RangePosPar.childCount, PosIndex.ToArray());
                        PosIndex.Add(rndIndex);
                        tianxians[i].transform.localPosition = RangePosPar.GetChild(rndIndex).localPosition;
                        tianxians[i].transform.localEulerAngles = RangePosPar.GetChild(rndIndex).localEulerAngles;
                        tianxians[i].isCanDrag = true;
                        tianxians[i].transform.GetComponent<Collider>().enabled = true;
                    }

                    
                }, 0.2f);
            },1.0f);
            Destroy(m_DragStuffBase);
        }

        /// <summary>
        /// Progress moves from (n-1)/3 to n/3 over 0.3 s, so the second success animates from 0.333
        /// to 0.667.
        /// </summary>
        public void SucceenOne()
        {
            SucceedCount++;

            //进度条增加
            float val = (float)SucceedCount / 3.0f;
            float val_pre = ((float)SucceedCount - 1) / 3.0f;
            DOTween.To(() => val_pre, x => val_pre = x, val, 0.3f).OnUpdate(() =>
            {
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, val_pre);
            });

            // An equality test, so extra calls past 3 cannot start Complete again.
            if (SucceedCount == 3)
            {
                StartCoroutine(Complete());

            }
        }


        /// <summary>
        /// Timeline from the third success: the heart fades to opaque white over 0.5 s and then
        /// switches to AniHeart with a looping sound. The shutdown effect plays at 5 s, the loop
        /// stops at 6 s, and the scanner moves away and is parked at 1000 units at 6.5 s. The
        /// animator reset, the report and the destroy happen at about 11.9 s.
        /// </summary>
        IEnumerator Complete()
        {
            //修复完心脏
            Heart.transform.Find("dj_心脏").GetComponent<MeshRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
            {
                  Heart.gameObject.SetActive(false);
                  AniHeart.SetActive(true);
                  SoundManager.Instance.PlaySound(SoundType.YX1703014).SetLoop(true);
            });

            DebugBuild.Log("修复好心脏了");
            yield return new WaitForSeconds(5f);


            //扫描仪关机特效
            SoundManager.Instance.PlaySound(SoundType.YX1703017);
            closeEffect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.扫描仪关机));
            closeEffect.transform.parent = transform;
            closeEffect.transform.localEulerAngles = Vector3.zero;
            closeEffect.transform.localPosition = new Vector3(0f, 0f, 0.013f);
            yield return new WaitForSeconds(1f);
            SoundManager.Instance.DestroySound(SoundType.YX1703014, false);
            //摄像机回到初始视角
            transform.DOMove(new Vector3(-0.364f, 0.455f, 0.751f), 0.5f);
            yield return new WaitForSeconds(0.5f);
            // Parks the object far out of view instead of destroying it, because this coroutine
            // still has to run on it.
            transform.position = Vector3.one * 1000f;
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
           Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
          m_roleAni.SetBool("进入3级", true);
          PlayHUIFUEffect();
            yield return new WaitForSeconds(5.4f);

            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("1衔接进入扫描仪", false);

            m_roleAni.SetBool("进入3级", false);
            m_roleAni.SetTrigger("刷新");
            m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString()  + "待机状态", true);
            
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }
    }
}
