/*
 * Runs the clinic UI sequence from illness allotment to the opening of the tool tray. After
 * GameControl's AllotIllnessAction, forced-guide mode plays PlayGuide, two effects and two voice
 * lines lasting about 6 s, before case clicks are enabled; free mode enables them at once and
 * starts the case voice. When a case is clicked, OnClickUIProp stops pending voices and invokes,
 * shrinks the case UI, and hands a callback to ControlUV that starts PlayPropIn, which fades the
 * mask, slides the tray in through UIPosAdapt and opens the prop door. TipTargetProp and
 * UIPosAdapt also read isNeedForceGuide.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class UIManage : Singleton<UIManage>
    {
        public GameObject IllnessCaseUI;
        public GameObject IllnessCaseMaskUI;
        public GameObject ProparkUI;
        public Transform m_PropProgressPar;
        [Header("引导拖动手指")]
        public GameObject FingerGuide;
        [Header("强制引导点击兔子")]
        public GameObject ClickTuziMask;
        [Header("目标道具遮罩")]
        public GameObject TargetPropProgerssMask;
        [Header("目标道具引导Parent")]
        public GameObject TargetPropGuideParent;
        [Header("目标道具引导Parent2")]
        public GameObject TargetPropGuideParent2;
        /// <summary>
        /// Defaults to true; the value set on the component decides between the guided flow and
        /// free mode.
        /// </summary>
        public bool isNeedForceGuide = true;

        // Use this for initialization
        void Start()
        {
            GameControl.Instance.ClickIllnessAction += OnClickUIProp;
            GameControl.Instance.AllotIllnessAction += OnAllotIllnessAction;
        }

        void OnAllotIllnessAction(Dictionary<RoleType, IllnessType> arg0)
        {
            if (isNeedForceGuide)
            {
                //引导流程
                this.InvokeWaitForSeconds(() => { StartCoroutine("PlayGuide"); }, 1f);
            }
            else
            {
                //自由模式
                AddCaseClick();
                // Repeats every 5 s after a 5 s delay, until OnClickUIProp cancels it.
                InvokeRepeating("PlayChoseRole", 5, 5);
                RoleAssaginIllnessManage.Instance.PlayCaseVoiceInvoke(true);
            }
        }

        IEnumerator PlayGuide()
        {
            // Two copies of the same guide effect go under two parents at local origin, and both
            // are destroyed after 3 s.
            GameObject effect = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.目标道具引导));
            effect.transform.parent = TargetPropGuideParent.transform;
            effect.transform.localEulerAngles = Vector3.zero;
            effect.transform.localPosition = Vector3.zero;
            GameObject effect2 = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.目标道具引导));
            effect2.transform.parent = TargetPropGuideParent2.transform;
            effect2.transform.localEulerAngles = Vector3.zero;
            effect2.transform.localPosition = Vector3.zero;

            SoundManager.Instance.PlayVoice(VoiceType.病人需要这些东西);
            yield return new WaitForSeconds(3);

            Destroy(effect);
            Destroy(effect2);

            SoundManager.Instance.PlayVoice(VoiceType.点击病例开始治疗吧);
            yield return new WaitForSeconds(3);
            // Cases become clickable only after both 3 s voice waits, about 6 s after the
            // coroutine starts.
            AddCaseClick();
        }
        void PlayChoseRole()
        {

        }
        void PlayGuideSound()
        {

        }

        void AddCaseClick()
        {
            // Only active RoleAssaginIllness children get a click listener.
            RoleAssaginIllness[] conponents = RoleAssaginIllnessManage.Instance.transform.GetComponentsInChildren<RoleAssaginIllness>();
            for (int i = 0; i < conponents.Length; i++)
            {
                conponents[i].AddClickListen();
            }
        }

        void OnClickUIProp(RoleType _roleType, IllnessType _illnessType)
        {
            // Stops every pending case voice and repeating invoke, and destroys the two prompt
            // voices, so they don't play over the treatment.
            RoleAssaginIllnessManage.Instance.CanleCaseVoiceInovke();
            CancelInvoke("PlayChoseRole");
            CancelInvoke("PlayGuideSound");
            SoundManager.Instance.DestroySound(VoiceType.好多病人啊选择病人开始治疗吧);
            SoundManager.Instance.DestroySound(VoiceType.选择病人开始治疗吧);

            IllnessCaseUI.transform.DOScale(Vector3.zero, 0.5f);
            // LeadQiQiAnima gets two callbacks; the second starts PlayPropIn, so the tray appears
            // only once ControlUV invokes it.
            ControlUV.Instance.LeadQiQiAnima(() =>
             {
                 SoundManager.Instance.PlaySound(SoundType.YX1700003, true);
             }
            , () =>
             {
                 StartCoroutine(PlayPropIn());
             });
            ClickTuziMask.SetActive(false);

        }
        IEnumerator PlayPropIn()
        {
            IllnessCaseMaskUI.GetComponent<Image>().DOFade(0, 0.5f);
            // Waits 0.45 s, a little less than the 0.5 s fade, then the tray starts its 2 s slide;
            // the 2.5 s wait lets the slide finish before the door opens.
            yield return new WaitForSeconds(0.45f);
            ProparkUI.GetComponent<UIPosAdapt>().PropInOrOut(true);
            yield return new WaitForSeconds(2.5f);
            if (isNeedForceGuide)
            {

            }
            PropManage.Instance.OpenPropDoor();
        }

        public void ShowFingerGuide()
        {
            FingerGuide.SetActive(true);
        }

        public void HideFingerGuide()
        {
            FingerGuide.SetActive(false);
        }
        // Update is called once per frame
        void Update()
        {

        }
    }
}
