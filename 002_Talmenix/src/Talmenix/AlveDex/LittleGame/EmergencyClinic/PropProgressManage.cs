/*
 * Manages the prop progress bars for the current treatment. When GameControl raises
 * ClickIllnessAction, SetTargetPropProgressUI fills one bar from m_PropProgressObjectList for each
 * target prop of the illness and lines the bars up on the m_PriorityPar slots. While one prop is
 * in use, ShowSingleOrHideProgress swaps the row for the enlarged m_SinglePropProgress. On hide,
 * it marks that prop complete and slides the unfinished bars back into slots starting from the
 * first. SetProgress updates a bar by prop type and passes the value to the current role's
 * LerpRecover.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class PropProgressManage : Singleton<PropProgressManage>
    {
        //进度条父亲
        public List<GameObject> m_PropProgressObjectList;

        /// <summary>
        /// Bars for the current illness in target-prop order; rebuilt by SetTargetPropProgressUI
        /// and searched by prop type by the other methods.
        /// </summary>
        public List<PropProgress> m_PropProgresstList;

        //单个进度条
        public PropProgress m_SinglePropProgress;

        //进度条位置优先级
        public Transform m_PriorityPar;
        public Vector3 InitLocalPos;

        #region Init
        void Start()
        {
            GameControl.Instance.ClickIllnessAction += SetTargetPropProgressUI;
            // InitLocalPos is read only once, here. Every later show returns the single bar to it,
            // because hiding slides the bar 180 units left.
            InitLocalPos = m_SinglePropProgress.transform.localPosition;
        }

        #endregion

        /// <summary>
        ///显示当前装载的道具的进度
        /// </summary>
        /// <param name="_propType">进度条类型</param>
        /// <param name="progress">进度值</param>
        public void SetProgress(PropType _propType, float progress)
        {
            // A prop type that is not in the list is ignored and nothing is updated.
            PropProgress m_PropProgress = m_PropProgresstList.Find(s => s.m_CurrentPropType == _propType);

            if (m_PropProgress == null)
                return;
            m_PropProgress.m_ProgressValue = progress;
            // LerpRecover is called for the list bar if it is active, and for the single bar if
            // that is active; the single bar mirrors the list bar's value.
            if (m_PropProgress.gameObject.active)
            {
                Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<Role>().LerpRecover(progress, _propType);
            }
            if (m_SinglePropProgress.gameObject.active)
            {
                m_SinglePropProgress.m_ProgressValue = m_PropProgress.m_ProgressValue;
                Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<Role>().LerpRecover(progress, _propType);
            }
        }

        /// <summary>
        /// Next free priority slot. It is zeroed at the start of each show, hide or setup call and
        /// advanced by the hide callback.
        /// </summary>
        int PosIndex = 0;
        //显示当前进度条
        public void ShowSingleOrHideProgress(PropType _propType, bool isShow)
        {
            PosIndex = 0;
            if (isShow)
            {
                // DOKill(true) completes any running tween on the single bar's transform before
                // the bar is reused.
                m_SinglePropProgress.transform.DOKill(true);
                m_SinglePropProgress.m_ProgressValue = 0;
                PropProgress m_PropProgess = m_PropProgresstList.Find(s => s.m_CurrentPropType == _propType);
                for (int i = 0; i < m_PropProgresstList.Count; i++)
                {
                    m_PropProgresstList[i].gameObject.SetActive(false);
                }
                // If the type is not in the list, every list bar stays hidden and the single bar
                // is left as it was.
                if (m_PropProgess == null)
                    return;

                m_SinglePropProgress.gameObject.transform.localPosition = InitLocalPos;
                m_SinglePropProgress.gameObject.SetActive(true);
                m_SinglePropProgress.m_CurrentPropType = m_PropProgess.m_CurrentPropType;
                // The icon comes from the list bar's m_ProgressPropImage, which that bar sets in
                // its own Start.
                m_SinglePropProgress.m_ProgressPropImage.sprite = m_PropProgess.m_ProgressPropImage.sprite;
                m_SinglePropProgress.transform.DOScale(Vector3.one * 1.1f, .3f);


            }
            else
            {
                //单个进度条消失特效播放
                m_SinglePropProgress.transform.Find("进度条消失特效").gameObject.SetActive(true);
                //隐藏当前突出来的进度条，重置大小，谁完成了继续装载

                m_SinglePropProgress.transform.DOLocalMoveX(InitLocalPos.x - 180, .5f).OnComplete(() =>
                {
                    // Runs 1.2 s after the call, once the bar has slid 180 units left over 0.5 s.
                    m_SinglePropProgress.transform.Find("进度条消失特效").gameObject.SetActive(false);
                    m_SinglePropProgress.gameObject.SetActive(false);
                    m_SinglePropProgress.transform.localScale = Vector3.one;
                    PropProgress m_PropProgess = m_PropProgresstList.Find(s => s.m_CurrentPropType == _propType);
                    if (m_PropProgess != null)
                    {
                        // Marking the finished type complete keeps it out of the re-layout below.
                        m_PropProgess.isComplete = true;
                    }

                    // Example: with three bars and the second one complete, the first goes to slot
                    // 0 and the third to slot 1, each sliding in from 200 units left over 0.5 s.
                    for (int i = 0; i < m_PropProgresstList.Count; i++)
                    {
                        if (!m_PropProgresstList[i].isComplete)
                        {
                            m_PropProgresstList[i].transform.position = m_PriorityPar.GetChild(PosIndex).position + new Vector3(-200, 0, 0);
                            m_PropProgresstList[i].transform.transform.DOMove(m_PriorityPar.GetChild(PosIndex).position, .5f);
                            m_PropProgresstList[i].gameObject.SetActive(true);
                            PosIndex++;
                        }

                    }
                }).SetDelay(1.20f);
            }
        }


        public void SetTargetPropProgressUI(RoleType _roleType, IllnessType _illnessType)
        {
            PosIndex = 0;
            IllnessTargetPropConfig illnessPropConfig = GameControl.Instance.m_IllnessTargetPropConfig;
            IllnessProp currentIllnessProp = illnessPropConfig.m_IllnessProp.Find(s => s.m_IllnessType == _illnessType);
            // All pool objects are hidden first, so bars left over from a longer prop list do not
            // show.
            for (int i = 0; i < m_PropProgressObjectList.Count; i++)
            {
                m_PropProgressObjectList[i].SetActive(false);
            }
            m_PropProgresstList.Clear();
            // Bar i takes target prop i and priority slot i, so m_PropProgressObjectList and
            // m_PriorityPar both need at least as many entries as the illness has props. A missing
            // config entry leaves currentIllnessProp null, and this line then throws.
            for (int i = 0; i < currentIllnessProp.m_TargetPropType.Count; i++)
            {
                m_PropProgressObjectList[i].transform.Find("图标").GetComponent<Image>().sprite = SourceManage.Instance.GetPropLittleSprite(currentIllnessProp.m_TargetPropType[i]);
                var m_PropProgress = m_PropProgressObjectList[i].GetComponent<PropProgress>();
                m_PropProgress.m_ProgressValue = 0;
                m_PropProgress.m_CurrentPropType = currentIllnessProp.m_TargetPropType[i];
                m_PropProgresstList.Add(m_PropProgress);
                m_PropProgressObjectList[i].SetActive(true);
                m_PropProgressObjectList[i].transform.position = m_PriorityPar.GetChild(i).position;
                m_PropProgress.isComplete = false;
            }
        }

        public void HideProgressUI()
        {

            // Only the pool objects are hidden; the single bar and m_PropProgresstList keep their
            // state.
            for (int i = 0; i < m_PropProgressObjectList.Count; i++)
            {
                m_PropProgressObjectList[i].SetActive(false);
            }
        }
        void Update()
        {
        }
    }
}
