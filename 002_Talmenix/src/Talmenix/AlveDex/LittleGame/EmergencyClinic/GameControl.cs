/*
 * Runs a clinic round for three patients. BeginGame draws an illness index per role with
 * Utility.Range, passing that role's earlier picks. It publishes the assignment and prompts a case
 * click. A case click sets the current role and the count of target props its illness needs. Each
 * finished prop step counts toward that target, and reaching it closes the prop door, plays
 * recovery and thanks, and runs CompleteOne. After the third cure the ending animation plays,
 * CureAllIllnessAction fires and a new round begins.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine.SceneManagement;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using System;
    using DG.Tweening;
using Talmenix.Alvedex;
using bbb.v1;

    public class GameControl : Singleton<GameControl>
    {
        public IllnessConfig m_IllnessConfig;
        public IllnessTargetPropConfig m_IllnessTargetPropConfig;

        /// <summary>
        /// Rebuilt by each BeginGame, with one illness for each of the three roles.
        /// </summary>
        public Dictionary<RoleType, IllnessType> m_CurrentPatientList;
        /// <summary>
        /// Earlier illness picks per role, static and recreated in Awake. BeginGame passes them to
        /// Utility.Range and appends each new pick; ClearData trims them.
        /// </summary>
        public static List<int> TuZi_RangeIllnessIndex;
        public static List<int> LaoSu_RangeIllnessIndex;
        public static List<int> Yang_RangeIllnessIndex;
        [Header("当前正在治疗的人")]
        public RoleType m_CurrentCubeRoleType;
        [Header("当前正在治疗的人对应的疾病")]
        public IllnessType m_CurrentIllnessType;
        [Header("当前疾病的目标道具数目")]
        public int TargetCount;
        [Header("当前疾病已经完成的目标道具数目")]
        public int m_CurrentTargetCount;
        [Header("是否为测试模式")]
        public bool isTest;
        [Header("测试老鼠的病症-窒息-结石-心脏病")]
        public IllnessType m_TestLaoshuIlness = IllnessType.窒息;
        [Header("测试兔子的病症-烫伤-植物刺杀-小伤口")]
        public IllnessType m_TestTuziIlness = IllnessType.烫伤;
        [Header("测试美美老师的病症-过敏-红眼病-发烧")]
        public IllnessType m_TestYangIlness;
        /// <summary>
        /// Cures in the current round. Reaching 3 plays the ending, and the count then returns to
        /// 0.
        /// </summary>
        [Header("治愈的人数")]
        public int CureCount;

        [Header("结尾动画")]
        public GameObject EndingAni;
        [Header("病例UI")]
        public GameObject CaseUI;

        public UnityAction<RoleType, IllnessType> ClickIllnessAction;
        public UnityAction<Dictionary<RoleType, IllnessType>> AllotIllnessAction;
        public UnityAction CureAllIllnessAction;
        public UnityAction<PropBase> CompletePropStep;
        void Awake()
        {
            TuZi_RangeIllnessIndex = new List<int>();
            LaoSu_RangeIllnessIndex = new List<int>();
            Yang_RangeIllnessIndex = new List<int>();
            // Handlers are attached here, so these actions are null for callers until Awake has
            // run.
            ClickIllnessAction += OnClickIllness;
            CompletePropStep += this.OnCompletePropStep;
        }

        void OnCompletePropStep(PropBase _propBase)
        {
            if (_propBase.m_isTargetProp)
            {
                m_CurrentTargetCount++;
                // A 创口贴 prop finishes the illness at once: the count jumps to TargetCount and
                // every progress entry is marked complete.
                if(_propBase.m_CurrentPropType==PropType.创口贴)
                {
                    m_CurrentTargetCount = TargetCount;
                    for(int i=0;i<Singleton<PropProgressManage>.Instance.m_PropProgresstList.Count;i++)
                    {
                        Singleton<PropProgressManage>.Instance.m_PropProgresstList[i].isComplete = true;
                    }
                }
                // Equality is tested, so the cure sequence runs when the count reaches the target
                // exactly.
                if (m_CurrentTargetCount == TargetCount)
                {
                    DebugBuild.Log("把_" + m_CurrentCubeRoleType.ToString() + "_治疗好了");

                    Singleton<PropManage>.Instance.ClosePropDoor();
                    // The recovery trigger waits 0.3 s for 美美老师 and 0.1 s for the others; the
                    // thanks voice follows at 3 s.
                    if(m_CurrentCubeRoleType==RoleType.美美老师)
                    {
                        this.InvokeWaitForSeconds(delegate {
                            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>().SetTrigger("恢复");
                        },0.3f);
                    }
                    else
                    {
                        this.InvokeWaitForSeconds(delegate {
                            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>().SetTrigger("恢复");
                        }, 0.1f);
                    }
              
                    Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<Role>().Anesis();
                    this.InvokeWaitForSeconds(PlayThanksVoice, 3);
                    Singleton<PropProgressManage>.Instance.HideProgressUI();
                    StartCoroutine(CompleteOne());
                
                }
            }
            // Non-target props also report here. OnUseComplete gets true while targets remain and
            // false once the count has reached TargetCount.
            if (m_CurrentTargetCount < TargetCount)
            {
                _propBase.m_PropUI.OnUseComplete(true);
            }
            else
            {
                _propBase.m_PropUI.OnUseComplete(false);
            }
        }
  
        void PlayThanksVoice()
        {
            // Roles not listed in the switch hear the 谢谢朵朵 line.
            VoiceType _type = VoiceType.谢谢朵朵;
            switch(m_CurrentCubeRoleType)
            {
                case RoleType.兔子:
                    _type = VoiceType.谢谢朵朵;
                    break;
                case RoleType.美美老师:
                    _type = VoiceType.谢谢美美老师;
                    break;
                case RoleType.老鼠:
                    _type = VoiceType.谢谢闹闹;
                    break;
            }
            SoundManager.Instance.PlayVoice(_type);
        }

        IEnumerator CompleteOne()
        {
            CureCount++;
            // Waits before cleanup per role: 6.72 s for 兔子, 7.88 s for 美美老师, 6.92 s for 老鼠, and
            // none for any other role.
            if (m_CurrentCubeRoleType == RoleType.兔子)
            {
                yield return new WaitForSeconds(6.72f);
            }
            else if(m_CurrentCubeRoleType==RoleType.美美老师)
            {
                yield return new WaitForSeconds(7.88f);
            }
            else if(m_CurrentCubeRoleType==RoleType.老鼠)
            {
                yield return new WaitForSeconds(6.92f);
            }
            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<Role>().DestoryCompleteCureEffect();
            // DOFade with duration 0 sets the mask alpha at once to 141/255, about 0.55.
            Singleton<UIManage>.Instance.IllnessCaseMaskUI.GetComponent<Image>().DOFade(141f / 255, 0);
            Singleton<RoleAssaginIllnessManage>.Instance.GaiYinzhan(CureCount);
        
            Singleton<RoleManage>.Instance.m_CurrentCureRole.SetActive(false);
            // The third cure waits 3 s before the ending; earlier cures wait 5 s before the next
            // case prompt.
            if (CureCount == 3)
            {
                yield return new WaitForSeconds(3);
            }
            else
            {
                yield return new WaitForSeconds(5f);
            }
            if (CureCount == 3)
            {
                // The ending shows for 8 s. The second callback passed to LeadQiQiAnima then
                // reports the full cure, resets CureCount and starts a new round.
                EndingAni.SetActive(true);
                yield return new WaitForSeconds(8);
                EndingAni.SetActive(false);
                Singleton<ControlUV>.Instance.LeadQiQiAnima(delegate {

                }, delegate {
                    Singleton<UIManage>.Instance.IllnessCaseMaskUI.GetComponent<Image>().DOFade(141f / 255, 0);
                    DebugBuild.Log("3位病人都治好了可以开始结算了");
                    if (CureAllIllnessAction != null) CureAllIllnessAction();
                    this.CureCount = 0;
                    BeginGame();
                });
            }
            else
            {
                Singleton<RoleAssaginIllnessManage>.Instance.TipClickCase();            
            }
        }

        void OnClickIllness(RoleType _roleType, IllnessType _illnessType)
        {
            this.m_CurrentCubeRoleType = _roleType;
            this.m_CurrentIllnessType = _illnessType;
            IllnessTargetPropConfig _propConfig = m_IllnessTargetPropConfig;
            // If no entry matches, Find returns null and reading its target list throws.
            IllnessProp _prop = _propConfig.m_IllnessProp.Find(s => { return s.m_IllnessType == _illnessType; });
            TargetCount = _prop.m_TargetPropType.Count;
            m_CurrentTargetCount = 0;
        }

        void ClearData()
        {
            // Once a role's history holds 3 or more picks, all but the newest are removed, e.g.
            // [0,2,1] becomes [1].
            if (TuZi_RangeIllnessIndex.Count >= 3)
            {
                TuZi_RangeIllnessIndex.RemoveRange(0, TuZi_RangeIllnessIndex.Count - 1);
            }
            if (LaoSu_RangeIllnessIndex.Count >= 3)
            {
                LaoSu_RangeIllnessIndex.RemoveRange(0, LaoSu_RangeIllnessIndex.Count - 1);
            }
            if (Yang_RangeIllnessIndex.Count >= 3)
            {
                Yang_RangeIllnessIndex.RemoveRange(0, Yang_RangeIllnessIndex.Count - 1);
            }
        }

        void BeginGame()
        {
            SoundManager.Instance.DestroySound(MusiceType.背景音乐0);
            SoundManager.Instance.PlayMusic(MusiceType.背景音乐0);

            ClearData();
            //随机分配3种疾病
            m_CurrentPatientList = new Dictionary<RoleType, IllnessType>();
            // Each pick is appended to its history. Config rows 0, 1 and 2 belong to 兔子, 老鼠 and
            // 美美老师 in that order.
            int tuzi = Utility.Range(0, 3, TuZi_RangeIllnessIndex.ToArray());
            TuZi_RangeIllnessIndex.Add(tuzi);
            int laoshu = Utility.Range(0, 3, LaoSu_RangeIllnessIndex.ToArray());
            LaoSu_RangeIllnessIndex.Add(laoshu);
            int yang = Utility.Range(0, 3, Yang_RangeIllnessIndex.ToArray());
            Yang_RangeIllnessIndex.Add(yang);
            m_CurrentPatientList.Add(RoleType.兔子, m_IllnessConfig.m_RoleIllness[0].m_IllnessTypeList[tuzi]);
            m_CurrentPatientList.Add(RoleType.老鼠, m_IllnessConfig.m_RoleIllness[1].m_IllnessTypeList[laoshu]);
            m_CurrentPatientList.Add(RoleType.美美老师, m_IllnessConfig.m_RoleIllness[2].m_IllnessTypeList[yang]);

            // Runs after the draw. When isTest is set, it replaces the drawn illnesses with the
            // Inspector's fixed ones, though the drawn indices stay in the histories.
            this.Test();

            //告知分配给病例脚本
            if (AllotIllnessAction != null) AllotIllnessAction(m_CurrentPatientList);

            //引导老师点病例

            Singleton<RoleAssaginIllnessManage>.Instance.TipClickCase();
        }

        void Test()
        {
            if (isTest)
            {
                m_CurrentPatientList.Clear();
                m_CurrentPatientList.Add(RoleType.兔子, m_TestTuziIlness);
                m_CurrentPatientList.Add(RoleType.老鼠, m_TestLaoshuIlness);
                m_CurrentPatientList.Add(RoleType.美美老师, m_TestYangIlness);
            }
        }


        void Start()
        {
            UmengCollect.Event(EventName.开场进入数);
            // The first round starts only when the opening dialogue calls back.
            DialogueControl.Instance.StartDialogue(BeginGame);
        }

        void Update()
        {
            // R starts a new round at any time without resetting CureCount.
            if (Input.GetKeyDown(KeyCode.R))
            {
                BeginGame();
            }
        }
    }
}
