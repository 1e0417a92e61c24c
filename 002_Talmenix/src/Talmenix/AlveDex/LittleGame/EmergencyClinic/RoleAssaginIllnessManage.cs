/*
 * Manages the panel of patient cards in the emergency clinic. The panel stays scaled to zero until
 * GameControl allots illnesses, then lays out three cards with only the first in view and scales
 * in. Cards slide horizontally to switch patients. A voice prompt for the shown patient's illness
 * repeats on a timer until a card is chosen through SetInfo. GaiYinzhan finishes the chosen case,
 * schedules the next card and informs CaseShowCtr, and the tip methods reset the scale tweens of
 * every child card.
 */
using bbb.v1;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class RoleAssaginIllnessManage : Singleton<RoleAssaginIllnessManage>
    {
        public RoleAssaginIllness m_CurrentRoleAssaginIllness;
        public bool isClick = false;
        /// <summary>
        /// Indexed directly as 0, 1 and 2 by OnAllotIllness, and by cureIndex in ChangePatient and
        /// GaiYinzhan, so it must hold at least three cards in patient order.
        /// </summary>
        public List<RoleAssaginIllness> m_PatientList;
        /// <summary>
        /// Holds the illness whose prompt PlayCaseVoice repeats. It also selects which voice
        /// CanleCaseVoiceInovke destroys, so it must not change between starting and cancelling a
        /// prompt.
        /// </summary>
        public IllnessType m_TipVoiceIllness;
        // Use this for initialization
        void Start()
        {
            GameControl.Instance.AllotIllnessAction += OnAllotIllness;
            // Hidden by zero scale until OnAllotIllness tweens it to 1.2.
            transform.localScale = Vector3.zero;
        }
        private void OnAllotIllness(Dictionary<RoleType, IllnessType> arg0)
        {

            // Card 0 is placed in view at x 0; cards 1 and 2 wait off to the right at x 1203 for
            // ChangePatient to slide them in.
            m_PatientList[0].transform.localPosition = new Vector3(0, -70, 0);
            m_PatientList[1].transform.localPosition = new Vector3(1203, -91, 0);
            m_PatientList[2].transform.localPosition = new Vector3(1203, -91, 0);

            transform.DOScale(Vector3.one * 1.2f, 0.5f);

        }



        /// <summary>
        /// 切换病人显示
        /// </summary>
        public void ChangePatient(int index)
        {

            // Nothing happens until SetInfo has set a current card. The outgoing card slides to x
            // -1203 over one second, while the new one starts half a second later, so their slides
            // overlap briefly.
            if (m_CurrentRoleAssaginIllness != null)
            {


                m_CurrentRoleAssaginIllness.GetComponent<RectTransform>().DOAnchorPosX(-1203, 1).SetDelay(0f);

                m_PatientList[index].GetComponent<RectTransform>().DOAnchorPosX(0, 1).SetDelay(0.5f);

                m_TipVoiceIllness = m_PatientList[index].m_CurrentIllnessType;
                PlayCaseVoiceInvoke();//重新提示

                DebugBuild.Log("m_CurrentRoleAssaginIllness" + m_CurrentRoleAssaginIllness.name + "____ m_PatientList[index]" + m_PatientList[index].name + index.ToString());

            }

        }

        public void PlayCaseVoiceInvoke(bool isTuzi = false)
        {
            if (isTuzi)
            {
                m_TipVoiceIllness = m_PatientList[0].m_CurrentIllnessType;

            }
            // The prompt first plays after 2 seconds and repeats every 8.5 seconds until
            // CancelInvoke in CanleCaseVoiceInovke. The method is invoked by name, so renaming
            // PlayCaseVoice breaks it without a compile error.
            InvokeRepeating("PlayCaseVoice", 2f, 8.5f);
        }

        public void CanleCaseVoiceInovke()
        {
            CancelInvoke("PlayCaseVoice");
            // Illnesses not in the switch fall back to the burn prompt. This mapping must match
            // PlayCaseVoice so that the voice destroyed is the one playing.
            VoiceType _voiceType = VoiceType.朵朵手背烫伤了小医生快帮忙处理一下;
            switch (m_TipVoiceIllness)
            {
                case IllnessType.发烧:
                    _voiceType = VoiceType.美美老师发烧了快来帮帮她;
                    break;
                case IllnessType.小伤口:
                    _voiceType = VoiceType.朵朵手臂受伤了快帮它处理一下;
                    break;
                case IllnessType.心脏病:
                    _voiceType = VoiceType.闹闹心脏不舒服小医生快来治疗吧;
                    break;
                case IllnessType.植物刺伤:
                    _voiceType = VoiceType.朵朵被刺扎伤了小医生快帮帮忙;
                    break;
                case IllnessType.烫伤:
                    _voiceType = VoiceType.朵朵手背烫伤了小医生快帮忙处理一下;
                    break;
                case IllnessType.窒息:
                    _voiceType = VoiceType.闹闹好难受小医生快来治疗他吧;
                    break;
                case IllnessType.红眼病:
                    _voiceType = VoiceType.美美老师眼睛红红的小医生快来治疗吧;
                    break;
                case IllnessType.结石:
                    _voiceType = VoiceType.闹闹肚子好痛小医生快来帮帮忙;
                    break;
                case IllnessType.过敏:
                    _voiceType = VoiceType.美美老师手上过敏了小医生快来治疗吧;
                    break;

            }

            SoundManager.Instance.DestroySound(_voiceType);
        }

        public void PlayCaseVoice()
        {
            VoiceType _voiceType = VoiceType.朵朵手背烫伤了小医生快帮忙处理一下;
            switch (m_TipVoiceIllness)
            {
                case IllnessType.发烧:
                    _voiceType = VoiceType.美美老师发烧了快来帮帮她;
                    break;
                case IllnessType.小伤口:
                    _voiceType = VoiceType.朵朵手臂受伤了快帮它处理一下;
                    break;
                case IllnessType.心脏病:
                    _voiceType = VoiceType.闹闹心脏不舒服小医生快来治疗吧;
                    break;
                case IllnessType.植物刺伤:
                    _voiceType = VoiceType.朵朵被刺扎伤了小医生快帮帮忙;
                    break;
                case IllnessType.烫伤:
                    _voiceType = VoiceType.朵朵手背烫伤了小医生快帮忙处理一下;
                    break;
                case IllnessType.窒息:
                    _voiceType = VoiceType.闹闹好难受小医生快来治疗他吧;
                    break;
                case IllnessType.红眼病:
                    _voiceType = VoiceType.美美老师眼睛红红的小医生快来治疗吧;
                    break;
                case IllnessType.结石:
                    _voiceType = VoiceType.闹闹肚子好痛小医生快来帮帮忙;
                    break;
                case IllnessType.过敏:
                    _voiceType = VoiceType.美美老师手上过敏了小医生快来治疗吧;
                    break;

            }
            SoundManager.Instance.PlayVoice(_voiceType,false,true);
        }

        public void SetInfo(RoleAssaginIllness _roleAssaginIllness)
        {
            m_CurrentRoleAssaginIllness = _roleAssaginIllness;

            // Choosing a card stops the repeating prompt for the current illness.
            CanleCaseVoiceInovke();
        }


        public void GaiYinzhan(int cureIndex)
        {
            m_CurrentRoleAssaginIllness.OnRemoveClickListener();

            // A zero-length scale tween to the same 1.2 scale serves only to run
            // OnCompleteThisCase from DOTween's completion callback.
            transform.DOScale(Vector3.one * 1.2f, 0.0f).OnComplete(delegate
             {
                 m_CurrentRoleAssaginIllness.OnCompleteThisCase();
             });
            // cureIndex is used as the next patient's list index: for 1 or 2, that card slides in
            // after 1.5 seconds, while 3 or more means no card follows. CaseShowCtr is told in
            // every case.
            if (cureIndex < 3)
            {
                this.InvokeWaitForSeconds(() =>
                {
                    ChangePatient(cureIndex);

                }, 1.5f);
            }

            Singleton<CaseShowCtr>.Instance.ChangePatient(cureIndex);

        }


        public void TipClickCase()
        {

            List<RoleAssaginIllness> _roleAssaginIllness = new List<RoleAssaginIllness>();

            // Gathers the children with a RoleAssaginIllness that is not complete; whatever the
            // count, every branch below ends by calling CancalTipCase.
            for (int i = 0; i < transform.childCount; i++)
            {
                RoleAssaginIllness tmpRole = transform.GetChild(i).GetComponent<RoleAssaginIllness>();
                if (tmpRole != null)
                {

                    if (!tmpRole.isComplete)
                    {
                        _roleAssaginIllness.Add(tmpRole);

                    }
                }
            }

            if (_roleAssaginIllness.Count == 3)
            {

                if (Singleton<UIManage>.Instance.isNeedForceGuide)
                {
                    CancalTipCase();

                }
                else
                {
                    CancalTipCase();
                }

            }
            else
            {
                CancalTipCase();
            }

        }

        public void CancalTipCase()
        {
            CancelInvoke("TipCase");

            for (int i = 0; i < transform.childCount; i++)
            {
                RoleAssaginIllness tmpRole = transform.GetChild(i).GetComponent<RoleAssaginIllness>();

                if (tmpRole != null)
                {

                    // Killing the card's tweens before resetting the scale stops a running scale
                    // tween from overwriting the reset on its next update.
                    DOTween.Kill(tmpRole.transform);
                    tmpRole.transform.localScale = Vector3.one;
                }

            }
        }

        void TipCase()
        {
        }



    }


}
