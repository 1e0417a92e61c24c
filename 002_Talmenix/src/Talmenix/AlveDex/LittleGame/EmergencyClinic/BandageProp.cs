/*
 * Runs the bandage step of the clinic game. The player drops the bandage near a target point on
 * the current patient, then drags to unroll it. Start wires the drag-end callback, sets the
 * patient's animator flags and collects the germs under a root named after the illness.
 * OnEndDragProp snaps the bandage onto the target and unlocks OnDrag, which grows a blend-shape
 * value that drives rotation, progress and germ melting through OnMelt. At 70 the Complete
 * coroutine plays effects, leaves a copy of the bandage model in place, restores the patient's
 * idle animation and reports the step to GameControl before destroying the prop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.EventSystems;
using bbb.v1;
using Talmenix.Alvedex.HappyStreet.Smallcloud;
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 邦迪创口贴对象控制脚本类
    /// </summary>
    public class BandageProp : PropBase, IDragHandler
    {
        /// <summary>
        /// 获取道具蒙版
        /// </summary>
        public SkinnedMeshRenderer m_PorpSkinmesh;
        /// <summary>
        /// 目标点位置
        /// </summary>
        Transform m_targetTrans;
        Animator m_roleAni;
        /// <summary>
        /// 标记是否可以进行卷起伤口操作
        /// </summary>
        bool isCanRollOut;
        /// <summary>
        /// Set only by the camera-move callback in Start; until then, drops are ignored.
        /// </summary>
        bool isCanEnd;
        /// <summary>
        /// Unroll amount on the 0–100 blend-shape scale, shared by rotation, progress, germ melting
        /// and the completion threshold.
        /// </summary>
        float blendShape;
        /// <summary>
        /// Index of the germ OnMelt last melted; -1 means none yet, so each band melts its germ
        /// only once.
        /// </summary>
        int meltIndex = -1;
        GermCommunity m_GermCommunity;

        public GameObject m_ArrowGuide;
        public override void Start()
        {//重写开始方法，实现抽象方法
            m_DragStuffBase.onEndDrag = OnEndDragProp;
            m_roleAni =Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_targetTrans = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/创口贴");
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入创口贴", true);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            //进行镜头移动
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate
            {
                isCanEnd = true;
            });
            // The germ root is the child of 位置 named by the illness type followed by 细菌; only its
            // first child is used as the community, and each of that child's children must carry a
            // Germ component.
            Transform root = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/"+Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString()+"细菌");
            //创建一个细菌群
            m_GermCommunity = new GermCommunity();
            //初始化
            m_GermCommunity.GermCommunityIndex = 0;
            m_GermCommunity.GermCount = root.GetChild(0).childCount;
            m_GermCommunity.CommunityTrans = root.GetChild(0);
            m_GermCommunity.collder = root.GetChild(0).GetComponent<Collider>();
            m_GermCommunity.GermList = new List<Germ>();
            for (int i = 0; i < m_GermCommunity.GermCount; i++)
            {
                m_GermCommunity.GermList.Add(root.GetChild(0).GetChild(i).GetComponent<Germ>());
            }
        }

        /// <summary>
        /// Works only after the bandage has been snapped onto the target, and stops once completion
        /// clears isCanRollOut, so Complete is started once.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (!isCanRollOut)
                return;
            if (!SoundManager.Instance.IsPlaying(SoundType.YX1703006_2))
            { 
                SoundManager.Instance.PlaySound(SoundType.YX1703006_2);
            }
            if (m_ArrowGuide.active)
            {
                m_ArrowGuide.SetActive(false);
            }
            // Growth happens per drag event, at 120 units per second of frame time, so holding
            // still without drag events does not advance it.
            blendShape += Time.deltaTime * 120;
            OnMelt(blendShape);
            // Z rotation runs from 314.9 at 0 to 364.9 at 100; at blendShape 50 it is 314.9 + 0.5
            // * 50 = 339.9.
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 314.9f +( blendShape/100) * 50);
            Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType,blendShape/100);
            m_PorpSkinmesh.SetBlendShapeWeight(0,blendShape);
            //如果创可贴铺开到70%，完成创可贴效果
            if (blendShape>=70)
            {
                // The remaining 30 units are skipped: the weight snaps to 100 and the rotation to
                // the full 364.9.
                m_PorpSkinmesh.SetBlendShapeWeight(0,100);
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 364.9f);
                DebugBuild.Log("创口贴铺好拉");
                //直接使细菌融化
                StartCoroutine(Complete());
                // Cleared right after Complete starts, so later drag events return early instead
                // of starting it again.
                isCanRollOut = false;
                // Melts every germ still below an _Amount of 0.99, which covers any germ that
                // OnMelt skipped because one frame jumped over its band.
                for (int i = 0; i < m_GermCommunity.GermList.Count; i++)
                {
                    if (m_GermCommunity.GermList[i].GetComponentInChildren<MeshRenderer>().material.GetFloat("_Amount") >= 0.99f)
                        continue;
                    m_GermCommunity.GermList[i].Melt();
                }
            }
        }
        /// <summary>
        /// Timeline: a 1.5 s effect, then the camera reset and model swap, then 3.6 s of patient
        /// animation before the step is reported and the prop destroyed.
        /// </summary>
        IEnumerator Complete()
        {
            GameObject effect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.阶段治疗完成兔子烫伤));
            effect.transform.parent = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置");
            effect.transform.localEulerAngles = Vector3.zero;
            effect.transform.localPosition = new Vector3(0.1463f, 0.198f, -0.1306f);
            effect.SetLayer(30);
            yield return new WaitForSeconds(1.5f);
            GameObject.Destroy(effect);

            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            //功能需要
            GameObject _chuangkoutie = GameObject.Instantiate(transform.GetChild(0).gameObject);
            _chuangkoutie.transform.parent = transform.parent;
            _chuangkoutie.transform.localPosition = transform.localPosition;
            _chuangkoutie.transform.localEulerAngles = transform.localEulerAngles;
            _chuangkoutie.SetLayer(0);
            transform.position = Vector3.one * 1000;
            m_roleAni.SetBool("进入3级", true);
            PlayHUIFUEffect();
            yield return new WaitForSeconds(3.6f);
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("1衔接进入创口贴", false);
            m_roleAni.SetTrigger("刷新");
            m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType + "待机状态", true);
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            Singleton<GameControl>.Instance.CompletePropStep(this);
            UnityEngine.Object.Destroy(gameObject);
        }

        //根据相应的共鸣值改变细菌融化量
        private void OnMelt(float blendvalue)
        {
            // Nothing melts once the first germ is fully melted. The bands 20–40, 40–60 and 60+
            // melt germs 0, 1 and 2, so the list needs at least three germs. A jump from 38 to 61
            // in one call skips germ 1 here and leaves it to the loop in OnDrag.
            if (m_GermCommunity.GermList[0].GetComponentInChildren<MeshRenderer>().material.GetFloat("_Amount") >= 0.99f)
                return;
            if (blendShape >= 20 && blendShape < 40)
            {
                if (meltIndex != 0)
                {
                    meltIndex = 0;
                    m_GermCommunity.GermList[meltIndex].Melt();
                }
            }
            else if (blendShape >= 40 && blendShape < 60)
            {
                if (meltIndex != 1)
                {
                    meltIndex = 1;
                    m_GermCommunity.GermList[meltIndex].Melt();
                }
            }
            else if (blendShape >= 60)
            {
                if (meltIndex != 2)
                {
                    meltIndex = 2;
                    m_GermCommunity.GermList[meltIndex].Melt();
                }
            }
        }

        /// <summary>
        /// 设置创口贴进入创口的回调
        /// </summary>
        void OnEndDragProp()
        {
            // Drops made before the camera move finishes return here without calling Tip.
            if (!isCanEnd)
                return;
            //拖拽结束 进行一系列操作
            Vector2 target = Camera.main.WorldToScreenPoint(m_targetTrans.position);
            Vector2 prop = Camera.main.WorldToScreenPoint(transform.position);


            // Success means a screen distance under height/3.5, which is about 308.6 pixels on a
            // 1080-pixel screen.
            if (Vector2.Distance(target, prop) < Screen.height/3.5f )
            {
                m_ArrowGuide.SetActive(true);
                SoundManager.Instance.PlaySound(SoundType.YX1703006_1);
                DebugBuild.Log("邦迪对准位置了");
                //证明已经进行了移动  且到了对准了目标点位置
                transform.parent = m_targetTrans;
                transform.localPosition = Vector3.zero;
                transform.localEulerAngles = new Vector3(274.1498f, 358.7354f, 314.9f);
                
                isCanRollOut = true;
                // From here on, unrolling is driven by OnDrag, which this class receives through
                // IDragHandler.
                Destroy(m_DragStuffBase);
                return;//对准直接返回 不进行回原点位置的操作
            }
            // A miss calls Tip and keeps this callback, so the player can drop again.
            Tip();
        }
    }
}
