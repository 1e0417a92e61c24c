/*
 * One patient's case card. The role comes from the GameObject's name. On AllotIllnessAction the
 * card shows that role's illness and its target-prop sprites, and on CureAllIllnessAction it is
 * reset for a new round. A click is accepted only when no card holds the shared
 * RoleAssaginIllnessManage.isClick flag and this case is not complete. An accepted click plays
 * feedback, enlarges the case panel and, 0.7 s later, raises ClickIllnessAction and hands the card
 * to the manager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{

    public class RoleAssaginIllness : MonoBehaviour
    {
        public RoleType m_CurrentRoleType;

        public IllnessType m_CurrentIllnessType;

        //病症父亲
        public GameObject m_IllnessPar;

        public GameObject m_CompleteStamp;

        public Button m_ClickIntoButton;
        #region Init
        //飘入飘出
        private Vector3 yinzhanInPos = new Vector3(197.5f, -1f, -35f);
        private Vector3 yinzhanOutPos = new Vector3(197.5f, 56f, -100f);

        //打勾图片
        [Header("打勾图片")]
        public GameObject TickImage;
        private GameObject yinzhanMoxin;

        /// <summary>
        /// Set by OnRemoveClickListener and cleared by OnRestart; while it is true, clicks on this
        /// card are ignored.
        /// </summary>
        public bool isComplete;


        //选中特效
        [Header("选中特效")]
        public GameObject m_SelectEffect;
        void Awake()
        {
            // Enum.Parse throws if the GameObject name is not a RoleType member, so the card must
            // be named exactly after its role.
            m_CurrentRoleType = (RoleType)Enum.Parse(typeof(RoleType), name);

            GameControl.Instance.AllotIllnessAction += OnAllotIllness;
            GameControl.Instance.CureAllIllnessAction += OnRestart;
        }



        public void AddClickListen()
        {

            m_ClickIntoButton.onClick.AddListener(() =>
            {
                OnClickIntoButton();
            });
        }
        #endregion
        /// <summary>
        /// 病例重置
        /// </summary>
        private void OnRestart()
        {
            isComplete = false;
            m_ClickIntoButton.onClick.AddListener(() =>
            {
                OnClickIntoButton();
            });
            // TickImage is reactivated here, but its scale is set elsewhere: OnAllotIllness sets
            // it to zero and OnCompleteThisCase grows it.
            TickImage.SetActive(true);
            transform.localScale = Vector3.one;
            transform.Find("病症底框").gameObject.SetActive(true);
            transform.Find(m_CurrentRoleType.ToString() + "头像").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            TickImage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        public void OnRemoveClickListener()
        {
            // Leaves the button listeners in place; the isComplete flag alone is what makes
            // OnClickIntoButton ignore further clicks.
            isComplete = true;
            transform.localScale = Vector3.one;
        }
        public void OnCompleteThisCase()
        {
            // The tick grows with a bounce after 0.5 s. When it starts, the illness display and
            // frame are hidden and the shared isClick is cleared, so another card can be chosen.
            TickImage.transform.DOScale(Vector3.one, .5f).SetEase(Ease.OutBounce).SetDelay(.5f).OnStart(() =>
            {
                for (int i = 0; i < m_IllnessPar.transform.childCount; i++)
                {
                    m_IllnessPar.transform.GetChild(i).gameObject.SetActive(false);
                }
                transform.Find("病症底框").gameObject.SetActive(false);
                Singleton<RoleAssaginIllnessManage>.Instance.isClick = false;
            }).OnComplete(() =>
            {
                // 179/255 is about 0.70, which greys the avatar and the tick once the case is
                // finished.
                transform.Find(m_CurrentRoleType.ToString() + "头像").GetComponent<Image>().DOColor(new Color(179f / 255f, 179f / 255f, 179f / 255f), .5f);
                TickImage.GetComponent<Image>().DOColor(new Color(179f / 255f, 179f / 255f, 179f / 255f), .5f);
            });
        }

        private void OnClickIntoButton()
        {
            // isClick is shared by all cards, so while one case is opening or under treatment, the
            // other cards do not respond.
            if (Singleton<RoleAssaginIllnessManage>.Instance.isClick)
                return;
            if (isComplete)
                return;

            // UmengCollect events count every entry, with separate counts for 植物刺伤 and 结石.
            UmengCollect.Event(EventName.病人治疗进入数);
            if (m_CurrentIllnessType == IllnessType.植物刺伤)
            {
                UmengCollect.Event(EventName.刺伤进入数);
            }
            if (m_CurrentIllnessType == IllnessType.结石)
            {
                UmengCollect.Event(EventName.结石进入数);
            }
            Singleton<RoleAssaginIllnessManage>.Instance.isClick = true;
            m_SelectEffect.SetActive(true);
            SoundManager.Instance.PlaySound(SoundType.YX1700002, true, true);
            SoundManager.Instance.PlaySound(SoundType.YX1704010, true, true);
            Singleton<RoleAssaginIllnessManage>.Instance.CancalTipCase();
            transform.DOScale(Vector3.one * 1.1f, .2f).OnComplete(() =>
            {
            });
            // ScaleUI stops the case panel's pulse and enlarges the panel.
            Singleton<CaseShowCtr>.Instance.ScaleUI();

            // After 0.7 s, ClickIllnessAction is raised with this role and illness, and
            // PropProgressManage builds its progress bars from it. The select effect is then
            // hidden and the card is passed to the manager through SetInfo.
            this.InvokeWaitForSeconds(() =>
            {
                if (GameControl.Instance.ClickIllnessAction != null)
                    GameControl.Instance.ClickIllnessAction(m_CurrentRoleType, m_CurrentIllnessType);
                m_SelectEffect.SetActive(false);
                Singleton<RoleAssaginIllnessManage>.Instance.SetInfo(this);
            }, .7f);
        }

        //分配病症
        private void OnAllotIllness(Dictionary<RoleType, IllnessType> _PatientList)
        {
            TickImage.transform.localScale = Vector3.zero;
            // The indexer throws if this card's role has no allotted illness.
            m_CurrentIllnessType = _PatientList[m_CurrentRoleType];
            for (int i = 0; i < m_IllnessPar.transform.childCount; i++)
            {
                m_IllnessPar.transform.GetChild(i).gameObject.SetActive(false);
                // Only the child of m_IllnessPar whose name exactly matches the illness stays
                // active.
                if (m_IllnessPar.transform.GetChild(i).name == m_CurrentIllnessType.ToString())
                {
                    m_IllnessPar.transform.GetChild(i).gameObject.SetActive(true);
                }
            }

            //获取该病症对应的目标道具
            IllnessTargetPropConfig illnessPropConfig = GameControl.Instance.m_IllnessTargetPropConfig;
            IllnessProp currentIllnessProp = illnessPropConfig.m_IllnessProp.Find(s => s.m_IllnessType == m_CurrentIllnessType);
            for (int i = 0; i < currentIllnessProp.m_TargetPropType.Count; i++)
            {
                // Target-prop sprites fill the 目标道具 children in config order. CaseShowCtr copies
                // children 0 and 1 from here when it switches patients.
                transform.Find("目标道具").GetChild(i).GetComponent<Image>().sprite = SourceManage.Instance.GetPropSprite(currentIllnessProp.m_TargetPropType[i]);
                transform.Find("目标道具").GetChild(i).GetComponent<Image>().SetNativeSize();
            }
        }

        void Update()
        {
        }
    }
}
