/*
 * Runs the spray step of a treatment. While the prop is dragged, a repeating Check casts a ray
 * from the main camera through the spray point and melts one germ each time the hit germ group
 * fills a progress unit. Start builds the groups from the current patient's hierarchy and must run
 * before any drag, because Check, Melt and OnEndDrag all walk m_GermCommunity. For the 植物刺伤
 * illness, spraying also shrinks the swelling meshes in m_cibao and fires a feedback animation.
 * When the last group is cleared, Complete plays the exit sequence, hands the step back to
 * GameControl and destroys the prop.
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
    //消毒水
    public class DynalysorProp : PropBase
    {

        public Animator m_roleAni;
        /// <summary>
        /// Rebuilt in Start, so anything assigned in the Inspector is replaced. Index i is the i-th
        /// child of the germ root and must also match the i-th entry of m_cibao.
        /// </summary>
        public List<GermCommunity> m_GermCommunity;
        public Transform m_Mouse;
        /// <summary>
        /// Sized to three slots in Start. Detumescence indexes it by GermCommunityIndex and uses
        /// one threshold for index 0, one for index 1 and one for any other index.
        /// </summary>
        public SkinnedMeshRenderer[] m_cibao;
        public ParticleSystem m_PenwuEffect;
        /// <summary>
        /// Set on the first hit of a spraying stretch so that 消毒反馈 fires once. SetIsAleadyHitInvoke
        /// clears it after 0.75 s with no hits.
        /// </summary>
        private bool isAleadyHit = false;

        /// <summary>
        /// Value fed to the progress bar. Melt recomputes it as the melted-germ count plus every
        /// group's partial MeltProgress.
        /// </summary>
        private float allValue = 0;
        /// <summary>
        /// Count of germs melted so far across all groups. It is never reset during the prop's
        /// life.
        /// </summary>
        private float singelValue = 0;
        public override void Start()
        {
            m_GermCommunity = new List<GermCommunity>();

            m_roleAni = RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();

            //病菌群体
            Transform germCommunityTrans = RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/" + GameControl.Instance.m_CurrentIllnessType.ToString() + "细菌");
            //群体
            for (int i = 0; i < germCommunityTrans.childCount; i++)
            {
                // Each direct child of the germ root is one group. Its own Collider is the ray
                // target, and its children are the individual Germ components, kept in child
                // order.
                GermCommunity gci = new GermCommunity();
                gci.GermCommunityIndex = i;
                gci.GermCount = germCommunityTrans.GetChild(i).childCount;
                gci.CommunityTrans = germCommunityTrans.GetChild(i);
                gci.collder = germCommunityTrans.GetChild(i).GetComponent<Collider>();
                gci.GermList = new List<Germ>();
                //个体
                for (int j = 0; j < gci.GermCount; j++)
                {
                    gci.GermList.Add(germCommunityTrans.GetChild(i).GetChild(j).GetComponent<Germ>());
                }
                m_GermCommunity.Add(gci);
            }
            m_cibao = new SkinnedMeshRenderer[3];

            for (int i = 0; i < RoleManage.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置").childCount; i++)
            {
                // Each child of 植物刺伤位置 supplies the SkinnedMeshRenderer of its 包 child, stored at
                // that child's index.
                m_cibao[i] = RoleManage.Instance.m_CurrentCureRole.transform.Find("植物刺伤位置").GetChild(i).transform.Find("包").GetComponent<SkinnedMeshRenderer>();
            }
            //注册 拖动开始 拖动 拖动结束 事件 
            m_DragStuffBase.onBeginDrag = OnBeginDrag;
            m_DragStuffBase.onDrag = OnDrag;
            m_DragStuffBase.onEndDrag = OnEndDrag;

            // Moves the camera to this prop's viewing position for the current illness; the
            // completion callback does nothing.
            CameraManage.Instance.CameraMovePropPos(m_CurrentPropType, GameControl.Instance.m_CurrentIllnessType, () =>
            {
            });
            PropProgressManage.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);

            // Complete clears these animator booleans again. The names must match parameters in
            // the patient's controller.
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入消毒", true);
        }
        /// <summary>
        /// 播放碰握的声音
        /// </summary>
        private void PlayPengWuSound()
        {
            // Check calls this every 0.1 s while hits last, so this guard keeps one instance of
            // the sound instead of starting another on each call.
            if (SoundManager.Instance.IsPlaying(SoundType.YX1701006))
            {
                return;
            }
            SoundManager.Instance.PlaySound(SoundType.YX1701006, true);
        }

        /// <summary>
        /// 销毁消毒的声音
        /// </summary>
        private void DestoryPengwuSound()
        {
            SoundManager.Instance.DestroySound(SoundType.YX1701006);
        }
        private void Check()
        {
            // Runs every 0.1 s from OnBeginDrag until OnEndDrag. Each group hit by the ray is
            // melted (and deflated for 植物刺伤), and groups not hit lose their hint circles. A hit
            // returns early so the spray keeps running; otherwise the spray and sound stop and a
            // reset of isAleadyHit is queued.
            bool ishit = false;
            for (int i = 0; i < m_GermCommunity.Count; i++)
            {
                if (RayCayst(m_GermCommunity[i]))
                {
                    ishit = true;
                    //播放碰握的声音
                    PlayPengWuSound();
                    m_PenwuEffect.Play();
                    m_PenwuEffect.gameObject.SetActive(true);
                    //消毒细菌
                    if (GameControl.Instance.m_CurrentIllnessType == IllnessType.植物刺伤)
                    {
                        Melt(m_GermCommunity[i]);
                        //消肿包
                        if (GameControl.Instance.m_CurrentTargetCount != 0)
                        {
                            Detumescence(m_GermCommunity[i]);
                        }
                        // Each hit cancels the queued reset, so isAleadyHit returns to false only
                        // after 0.75 s with no hit. For example, a 0.5 s pause keeps it true, and
                        // the trigger does not fire again.
                        CancelInvoke("SetIsAleadyHitInvoke");
                        if (!isAleadyHit)
                        {
                            isAleadyHit = true;
                            m_roleAni.SetTrigger("消毒反馈");
                        }
                    }
                    else
                    {
                        Melt(m_GermCommunity[i]);
                    }
                }
                else
                {
                    for (int j = 0; j < m_GermCommunity[i].GermCount; j++)
                    {
                        m_GermCommunity[i].GermList[j].HideCircleEffect();
                    }
                }
            }
            if (ishit)
            {
                return;
            }
            if (m_PenwuEffect.isPlaying == true)
            {
                DestoryPengwuSound();
                DebugBuild.Log("喷雾特效停止");
                m_PenwuEffect.Stop();
            }
            // A new reset is queued on every miss, and any later hit cancels all of them.
            Invoke("SetIsAleadyHitInvoke", 0.75f);
        }
        private void SetIsAleadyHitInvoke()
        {
            isAleadyHit = false;
        }
        /// <summary>
        /// 消肿
        /// </summary>
        /// <param name="_germCommunity"></param>
        private void Detumescence(GermCommunity _germCommunity)
        {
            // Adds a fixed 0.005 to this group's progress on top of Melt's increment. It then
            // grows blend shape 0 of the matching swelling mesh by deltaTime×100 for group 0, or
            // ×75 for other groups. At 60 fps group 0 gains about 1.67 per Check, so it reaches 52
            // after about 32 Checks.
            _germCommunity.MeltProgress += 0.005f;
            float value = 0;
            if (_germCommunity.GermCommunityIndex == 0)
            {
                value = m_cibao[_germCommunity.GermCommunityIndex].GetBlendShapeWeight(0) + Time.deltaTime * 100;
            }
            else
            {
                value = m_cibao[_germCommunity.GermCommunityIndex].GetBlendShapeWeight(0) + Time.deltaTime * 75;
            }
            m_cibao[_germCommunity.GermCommunityIndex].SetBlendShapeWeight(0, value);

            // Group 0 is hidden at weight 52, group 1 at 30 and any other group at 35. Hiding only
            // disables the renderer; the weight keeps growing while that group is sprayed.
            if (_germCommunity.GermCommunityIndex == 0)
            {
                if (value >= 52)
                {
                    m_cibao[_germCommunity.GermCommunityIndex].enabled = false;
                }
            }
            else if (_germCommunity.GermCommunityIndex == 1)
            {
                if (value >= 30)
                {
                    m_cibao[_germCommunity.GermCommunityIndex].enabled = false;
                }
            }
            else
            {
                if (value >= 35)
                {
                    m_cibao[_germCommunity.GermCommunityIndex].enabled = false;
                }
            }
            // Here the sum is MeltProgress×100. The next Melt call overwrites allValue with its
            // own formula before using it.
            allValue = 0;
            for (int i = 0; i < m_GermCommunity.Count; i++)
            {
                allValue += (m_GermCommunity[i].MeltProgress * 100);
            }
        }
        private void CheckIsAllClear()
        {
            // Scans every germ of every group, and one unmelted germ anywhere keeps the flag
            // false. The break leaves only the inner loop. Melt calls this only after flagging a
            // group destroyed.
            bool isAllDestory = true;
            for (int i = 0; i < m_GermCommunity.Count; i++)
            {
                for (int j = 0; j < m_GermCommunity[i].GermCount; j++)
                {
                    if (!m_GermCommunity[i].GermList[j].isMelt)
                    {
                        isAllDestory = false;
                        break;
                    }
                }
            }
            if (isAllDestory)
            {
                DebugBuild.Log("植物刺伤全部都消肿拉");
                StartCoroutine(Complete());
            }
        }
        private IEnumerator Complete()
        {
            //数据采集
            UmengCollect.Event(EventName.消毒水完成数);
            // Waits 0.5 s, calls FlyOut, waits 1.5 s more, then resets the camera and progress
            // bar. An end-of-frame wait comes before the animator booleans are cleared and 刷新
            // fires. CompletePropStep runs while this object still exists, because Destroy comes
            // after it.
            yield return new WaitForSeconds(0.5f);
            FlyOut();
            yield return new WaitForSeconds(1.5f);
            CameraManage.Instance.CameraMoveInitPos();
            PropProgressManage.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            yield return new WaitForEndOfFrame();
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("1衔接进入消毒", false);
            m_roleAni.SetTrigger("刷新");
            m_roleAni.SetBool("恢复" + GameControl.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
            PlayHUIFUEffect();
            GameControl.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }

        /// <summary>
        /// 病菌群体融化
        /// </summary>
        /// <param name="_germCommunity"></param>
        private void Melt(GermCommunity _germCommunity)
        {
            if (GameControl.Instance.m_CurrentIllnessType == IllnessType.植物刺伤)
            {
                // Time.deltaTime is the last frame's duration, not the 0.1 s Check period. At 60
                // fps this adds about 0.117 per Check, so one germ melts after roughly 9 Checks.
                _germCommunity.MeltProgress += 7f * Time.deltaTime;

            }
            else
            {
                _germCommunity.MeltProgress += 7f * Time.deltaTime;

            }
            bool IsCommunityDestory = true;
            allValue = 0;
            //设置病菌显示特效
            for (int i = 0; i < _germCommunity.GermCount; i++)
            {
                if (!_germCommunity.GermList[i].isMelt)
                {
                    _germCommunity.GermList[i].ShowCircleEffect();
                    break;
                }
            }
            // Reaching 1 uses up the progress: singelValue counts one more germ, progress drops to
            // 0 (any overshoot is discarded), and the first unmelted germ melts.
            if (_germCommunity.MeltProgress >= 1)
            {
                singelValue++;
                _germCommunity.MeltProgress = 0;
                //消灭病菌
                for (int i = 0; i < _germCommunity.GermCount; i++)
                {
                    if (!_germCommunity.GermList[i].isMelt)
                    {

                        IsCommunityDestory = false;
                        _germCommunity.GermList[i].Melt();
                        break;
                    }
                }
            }
            // On the call that melts the last germ, the flag is already false from the loop above.
            // The group is flagged destroyed on a later call in which the ray still hits it and
            // this scan finds no unmelted germ.
            for (int i = 0; i < _germCommunity.GermCount; i++)
            {
                if (!_germCommunity.GermList[i].isMelt)
                {
                    IsCommunityDestory = false;
                    break;
                }
            }
            // The bar shows melted count plus all partial progress, divided by 2 per group for
            // 植物刺伤 and by 3 per group otherwise. For example, 3 groups outside 植物刺伤 with 4 germs
            // melted and 0.5 pending give 4.5 / 9 = 0.5.
            allValue += singelValue;
            for (int i = 0; i < m_GermCommunity.Count; i++)
            {
                allValue += (m_GermCommunity[i].MeltProgress);

            }
            if (GameControl.Instance.m_CurrentIllnessType == IllnessType.植物刺伤)
            {
                PropProgressManage.Instance.SetProgress(m_CurrentPropType, allValue / (m_GermCommunity.Count * 2));

            }
            else
            {
                PropProgressManage.Instance.SetProgress(m_CurrentPropType, allValue / (m_GermCommunity.Count * 3));

            }

            if (IsCommunityDestory)
            {
                // With the collider off, RayCayst can no longer hit this group, so Melt is not
                // called for it again.
                _germCommunity.isDestoryGerm = true;
                _germCommunity.collder.enabled = false;
                CheckIsAllClear();
            }
        }

        /// <summary>
        /// 给指定名字的噬球增加半径
        /// </summary>
        private void AddColliderRadius(string name, bool isAdd)
        {
            // With isAdd, 细菌0 sets group 0 to 0.17, 细菌1 sets group 1 to 0.15, and any other name
            // sets group 2 to 0.15. Without isAdd, all three return to 0.15, 0.13 and 0.13. Groups
            // 0–2 must exist, and each group's collider object needs a SphereCollider.
            if (isAdd)
            {

                if (name == "细菌0")
                {
                    m_GermCommunity[0].collder.GetComponent<SphereCollider>().radius = 0.17f;
                }
                else if (name == "细菌1")
                {
                    m_GermCommunity[1].collder.GetComponent<SphereCollider>().radius = 0.15f;
                }
                else
                {
                    m_GermCommunity[2].collder.GetComponent<SphereCollider>().radius = 0.15f;
                }
            }
            else
            {
                m_GermCommunity[0].collder.GetComponent<SphereCollider>().radius = 0.15f;
                m_GermCommunity[1].collder.GetComponent<SphereCollider>().radius = 0.13f;
                m_GermCommunity[2].collder.GetComponent<SphereCollider>().radius = 0.13f;
            }
        }


        /// <summary>
        /// 游戏中的喷雾和指定病菌的噬球是否是触发状态
        /// </summary>
        /// <param name="_germCommunity"></param>
        /// <returns></returns>
        private bool RayCayst(GermCommunity _germCommunity)
        {
            // The spray point m_Mouse is projected to screen space and a ray is cast back through
            // it. What counts is what lies under that screen point, not the point's depth.
            Vector2 screen = Camera.main.WorldToScreenPoint(m_Mouse.position);
            Ray ray = Camera.main.ScreenPointToRay(screen);
            // RaycastAll returns every collider along the ray, so a group counts as hit even when
            // other colliders lie in front of it.
            RaycastHit[] raycasts = Physics.RaycastAll(ray);
            if (raycasts != null)
            {
                foreach (var hit in raycasts)
                {
                    if (hit.collider == _germCommunity.collder)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        private void OnBeginDrag()
        {
            // Check first runs 0.1 s after the drag starts and then every 0.1 s. The z tilt of 25
            // is undone in OnEndDrag.
            InvokeRepeating("Check", 0.1f, 0.1f);
            transform.localEulerAngles = new Vector3(348.26f, 0, 25);
        }
        private void OnDrag()
        {
        }

        private void OnEndDrag()
        {
            // Stopping Check prevents any further isAleadyHit resets from being queued. Hints are
            // hidden on every germ here because Check hides them only on groups it misses.
            CancelInvoke("Check");
            Tip();
            m_PenwuEffect.Stop();
            DestoryPengwuSound();
            transform.localEulerAngles = new Vector3(348.26f, 0, 0);
            for (int i = 0; i < m_GermCommunity.Count; i++)
            {
                for (int j = 0; j < m_GermCommunity[i].GermCount; j++)
                {
                    m_GermCommunity[i].GermList[j].HideCircleEffect();
                }
            }
        }
    }
}
