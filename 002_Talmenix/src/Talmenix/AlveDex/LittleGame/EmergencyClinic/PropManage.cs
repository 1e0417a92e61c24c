/*
 * Manages the treatment shelf for the emergency clinic. When GameControl raises
 * ClickIllnessAction, OnAllotProp fills randomly chosen shelf slots with the illness's target and
 * non-target props. It also opens and closes the shelf doors with staggered tweens and runs the
 * repeating voice and finger prompts. PropUI slots read and write the shared flags m_isCanDragProp
 * and isTipRole: a pointer press ends the role-specific prompt, and one prop in use blocks
 * dragging the others.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Talmenix.Alvedex;
using bbb.v1;
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 管理场景内道具：
    /// 药架UI的状态
    /// 目标道具提示
    /// </summary>
    public class PropManage : Singleton<PropManage>
    {
        /// <summary>
        /// 药架UI列表
        /// </summary>
        public List<GameObject> m_PropUIList;
        /// <summary>
        /// 道具架位置适配组件
        /// </summary>
        public UIPosAdapt m_PropShelfAdapt;
        /// <summary>
        /// 是否可拖动道具页面的道具
        /// </summary>
        public bool m_isCanDragProp = true;

        /// <summary>
        /// PlayTip names the sick patient while this is true; PropUI clears it on the first valid
        /// press, and OnAllotProp sets it back for each new patient.
        /// </summary>
        public bool isTipRole = true;
        // Use this for initialization
        void Start()
        {
            // Shelf filling is driven only by this event; nothing here unsubscribes.
            GameControl.Instance.ClickIllnessAction += OnAllotProp;
        }

        /// <summary>
        /// Types with no case fall back to the 药瓶 voice; both scanner types share one voice.
        /// </summary>
        public void PlayPropTypeVoice(PropType _type)
        {
            VoiceType type = VoiceType.药瓶;
            switch (_type)
            {
                case PropType.体温计: type = VoiceType.体温计; break;
                case PropType.冰袋: type = VoiceType.冰袋; break;
                case PropType.冷冻干雾: type = VoiceType.冷冻喷雾; break;
                case PropType.创口贴: type = VoiceType.创口贴; break;
                case PropType.听诊器: type = VoiceType.听诊器; break;
                case PropType.心脏起搏器: type = VoiceType.心脏电击器; break;
                case PropType.扫描仪_碎石震荡机: type = VoiceType.扫描仪; break;
                case PropType.扫描仪_胸外心脏挂机: type = VoiceType.扫描仪; break;
                case PropType.抽纸: type = VoiceType.抽纸; break;
                case PropType.氧气罩: type = VoiceType.氧气罩; break;
                case PropType.水杯: type = VoiceType.水杯; break;
                case PropType.消毒喷雾: type = VoiceType.消毒喷雾; break;
                case PropType.烫伤药膏: type = VoiceType.烫伤药膏; break;
                case PropType.眼药水: type = VoiceType.眼药水; break;
                case PropType.药瓶: type = VoiceType.药瓶; break;
                case PropType.输液: type = VoiceType.输液; break;
                case PropType.过敏药膏: type = VoiceType.过敏药膏; break;
                case PropType.针筒: type = VoiceType.针筒; break;
                case PropType.镊子: type = VoiceType.镊子; break;

            }
            SoundManager.Instance.PlayVoice(type);
        }

        /// <summary>
        /// With forced guidance the first prompt comes after 8 s, otherwise after 5 s; either way
        /// it then repeats every 8 s until EndTipCaozuo cancels it.
        /// </summary>
        public void BeingTipCaozuo()
        {
            if (Singleton<UIManage>.Instance.isNeedForceGuide)
            {
                InvokeRepeating("PlayTip", 8, 8);
            }
            else
            {
                InvokeRepeating("PlayTip", 5, 8);
            }
        }

        void PlayTip()
        {
            // Roles not listed keep this default voice.
            VoiceType voiceType = VoiceType.闹闹生病了快帮她看看;
            switch (GameControl.Instance.m_CurrentCubeRoleType)
            {
                case RoleType.兔子: voiceType = VoiceType.朵朵生病了快帮她看看吧; break;
                case RoleType.美美老师: voiceType = VoiceType.美美老师生病了快帮她看看吧; break;
                case RoleType.老鼠: voiceType = VoiceType.闹闹生病了快帮她看看; break;
            }
            SoundManager.Instance.PlaySound(SoundType.YX1704005);
            // Once the player has pressed a prop, the generic "choose a prop" voice replaces the
            // patient-specific one.
            if (!isTipRole)
            {
                voiceType = VoiceType.选择道具治疗病人吧;
            }
            SoundManager.Instance.PlayVoice(voiceType);
            Singleton<UIManage>.Instance.ShowFingerGuide();
        }

        /// <summary>
        /// Stops the repeating prompt and the three patient-specific voices it may be playing.
        /// </summary>
        public void EndTipCaozuo()
        {
            CancelInvoke("PlayTip");
            SoundManager.Instance.DestroySound(VoiceType.闹闹生病了快帮她看看, false);
            SoundManager.Instance.DestroySound(VoiceType.美美老师生病了快帮她看看吧, false);
            SoundManager.Instance.DestroySound(VoiceType.朵朵生病了快帮她看看吧, false);
        }

        /// <summary>
        /// 打开门展示道具
        /// </summary>
        public void OpenPropDoor()
        {
            // Each slot's doors start 0.15 s after the previous one's: slot 0 at 0 s, slot 5 at
            // 0.75 s.
            for (int i = 0; i < m_PropUIList.Count; i++)
            {
                m_PropUIList[i].transform.Find("道具").gameObject.SetActive(true);
                m_PropUIList[i].transform.Find("门").GetChild(0).DOLocalMoveY(130, 0.5f).SetDelay(i * 0.15f);
                m_PropUIList[i].transform.Find("门").GetChild(1).DOLocalMoveY(-120, 0.5f).SetDelay(i * 0.15f);


            }
            // Dragging is enabled only after the last door finishes: with six slots, (6 − 1) ×
            // 0.15 + 0.5 = 1.25 s.
            this.InvokeWaitForSeconds(() =>
            {
                for (int i = 0; i < m_PropUIList.Count; i++)
                {
                    m_PropUIList[i].GetComponent<PropUI>().OnOpenDoor();
                }
            }, (m_PropUIList.Count - 1) * 0.15f + 0.5f);
        }

        /// <summary>
        /// 关闭道具架子门
        /// </summary>
        public void ClosePropDoor()
        {
            // Dragging is disabled at once, even though the doors take 0.5 s to close; the Y
            // targets match PropUI.CloseDoor.
            for (int i = 0; i < m_PropUIList.Count; i++)
            {
                m_PropUIList[i].GetComponent<PropUI>().m_IsCanDrag = false;
                m_PropUIList[i].transform.Find("门").GetChild(0).DOLocalMoveY(21.2f, 0.5f);
                m_PropUIList[i].transform.Find("门").GetChild(1).DOLocalMoveY(-41.7f, 0.5f);
            }
        }

        /// <summary>
        /// 根据当前游戏进度分配道具
        /// </summary>
        public void OnAllotProp(RoleType roleType, IllnessType illnessType)
        {
            // A new patient resets the prompt to name the patient.
            isTipRole = true;
            int proCount = 0;
            List<int> intList = new List<int>();

            //目标道具
            IllnessTargetPropConfig cfg = GameControl.Instance.m_IllnessTargetPropConfig;
            // Expects the config to hold an entry for this illness; targetProp is used without a
            // null check.
            IllnessProp targetProp = cfg.m_IllnessProp.Find(s => { return s.m_IllnessType == illnessType; });
            //出现目标道具
            for (int i = 0; i < targetProp.m_TargetPropType.Count; i++)
            {
                // Every slot index chosen so far is passed to Utility.Range, and each pick is
                // recorded so later draws, target or not, see it as well.
                proCount = Utility.Range(0, 6, intList.ToArray());
                intList.Add(proCount);
                m_PropUIList[proCount].transform.Find("道具").GetComponent<Image>().sprite = Singleton<SourceManage>.Instance.GetPropSprite(targetProp.m_TargetPropType[i]);
                m_PropUIList[proCount].transform.Find("道具").GetComponent<Image>().SetNativeSize();
                // Target props are placed first and flagged true; the non-target loop below flags
                // false.
                m_PropUIList[proCount].GetComponent<PropUI>().SetPropType(targetProp.m_TargetPropType[i], true);
            }

            //出现非目标道具
            for (int i = 0; i < targetProp.m_CommonPropType.Count; i++)
            {
                proCount = Utility.Range(0, 6, intList.ToArray());
                intList.Add(proCount);
                m_PropUIList[proCount].transform.Find("道具").GetComponent<Image>().sprite = Singleton<SourceManage>.Instance.GetPropSprite(targetProp.m_CommonPropType[i]);
                m_PropUIList[proCount].transform.Find("道具").GetComponent<Image>().SetNativeSize();
                m_PropUIList[proCount].GetComponent<PropUI>().SetPropType(targetProp.m_CommonPropType[i], false);
            }

        }

        private void Update()
        {
            // O opens and C closes every door directly.
            if (Input.GetKeyDown(KeyCode.O))
            {
                OpenPropDoor();
            }
            if (Input.GetKeyDown(KeyCode.C))
            {
                ClosePropDoor();
            }
        }
    }
}
