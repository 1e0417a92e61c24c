/*
 * Drives the case-sheet panel for three patients. When GameControl raises AllotIllnessAction, it
 * resets the patient cards and the two target-prop slots, shows each patient's illness sprite,
 * loads the first patient's target props and starts a repeating pulse on the parent.
 * RoleAssaginIllness calls ScaleUI when a case is opened; that stops the pulse and enlarges the
 * panel. ChangePatient takes a 1-based patient number: it ticks both prop slots, drops that
 * patient's card away and refills the slots with the next patient's props. The two slots are
 * shared state that the allot handler, JudgeIsSingeChuangkoutie and PlayChangePatient all resize
 * and reposition.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class CaseShowCtr : Singleton<CaseShowCtr>
    {
        /// <summary>
        /// Per-patient case cards. PlayChangePatient reads entry cureIndex here while dropping card
        /// cureIndex-1 of m_PatientObject, so both lists must hold the patients in the same order.
        /// </summary>
        public List<RoleAssaginIllness> m_RoleAssaginIllnessList;
        //点击病例界面病例
        public List<GameObject> m_PatientObject;
        //目标道具父类
        [Header("目标道具父亲")]
        public GameObject m_TargetPropPar;

        /// <summary>
        /// Counter for the L-key test in Update; it starts at 1 so the first press passes patient
        /// 1.
        /// </summary>
        private int _index = 1;

        public void Start()
        {
            // Subscribed in Start, so an allotment raised before this object's Start runs is not
            // seen here.
            GameControl.Instance.AllotIllnessAction += OnAllotIllnessAction;
        }

        private void TipScale()
        {
            if (Singleton<UIManage>.Instance.isNeedForceGuide)
            {
                CancelInvoke("TipScaleInvoke");
                // The first TipScaleInvoke runs 6 seconds from now and then every 5 seconds; the
                // CancelInvoke before it stops a second schedule from stacking on the first.
                InvokeRepeating("TipScaleInvoke", 6f, 5f);
            }
            else
            {
                CancelInvoke("TipScaleInvoke");
                InvokeRepeating("TipScaleInvoke", 6f, 5f);
            }
        }

        private void TipScaleInvoke()
        {
            // Four yoyo loops grow the parent to 1.25 and back twice, each half taking 0.2 s, so
            // one pulse lasts 0.8 s and ends at the starting scale.
            transform.parent.DOScale(Vector3.one * 1.25f, .2f)
                .SetLoops(4, LoopType.Yoyo);
        }
        private void CancleTipScale()
        {
            CancelInvoke("TipScaleInvoke");
            DOTween.Kill(transform.parent.localScale);
            // Leaves the parent at 1.2 whatever point the pulse had reached.
            transform.parent.localScale = Vector3.one * 1.2f;
        }
        public void ScaleUI()
        {
            // The pulse is stopped first so that no later pulse starts on top of the 1.35
            // enlargement tween.
            CancleTipScale();
            transform.parent.DOScale(Vector3.one * 1.35f, .35f);
            GameObject m_Effect = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.病例点击特效));
            m_Effect.transform.parent = transform.parent;
            m_Effect.transform.localPosition = Vector3.zero + new Vector3(0, 0, -30);
            m_Effect.transform.localEulerAngles = Vector3.zero;
            m_Effect.transform.localScale = Vector3.one;

            // The effect instance is destroyed after 2 seconds and is not kept anywhere else.
            Destroy(m_Effect, 2);
        }

        //分配病症
        private void OnAllotIllnessAction(Dictionary<RoleType, IllnessType> _patientList)
        {
            for (int i = 0; i < m_PatientObject.Count; i++)   //重置病例界面病例的显示
            {
                // Every card goes back to the same local spot and upright, undoing the drop and
                // 30° tilt that PlayChangePatient gives cured cards.
                m_PatientObject[i].transform.localPosition = new Vector3(-116, -32, 0);
                m_PatientObject[i].transform.localEulerAngles = Vector3.zero;
            }
            // Slot sizes and positions are restored too, because JudgeIsSingeChuangkoutie may have
            // zeroed one slot and moved the other to (94, -26).
            m_TargetPropPar.transform.GetChild(0).localScale = Vector3.one;
            m_TargetPropPar.transform.GetChild(1).localScale = Vector3.one;
            m_TargetPropPar.transform.GetChild(0).localPosition = new Vector3(94f, 39f, 0f);
            m_TargetPropPar.transform.GetChild(1).localPosition = new Vector3(105f, -92f, 0f);

            #region 兔子的初始显示

            // Card 0 is tied to RoleType.兔子, card 1 to 美美老师 and card 2 to 老鼠. The dictionary
            // indexer throws if any of these keys is missing.
            IllnessType m_RabbitIllnessType = _patientList[RoleType.兔子];
            m_PatientObject[0].transform.Find("病症表现").GetComponent<Image>().sprite = SourceManage.Instance.GetIllnessExpressionSprite(m_RabbitIllnessType);
            m_PatientObject[0].transform.Find("病症表现").GetComponent<Image>().SetNativeSize();

            //获取该病症对应的目标道具
            IllnessTargetPropConfig illnessPropConfig = GameControl.Instance.m_IllnessTargetPropConfig;
            // List.Find returns null when no config entry matches the illness, and the loop below
            // would then throw; the config needs an entry for each illness that can be allotted.
            IllnessProp currentIllnessProp = illnessPropConfig.m_IllnessProp.Find(s => s.m_IllnessType == m_RabbitIllnessType);
            // Slot j takes prop j, so an illness can list at most as many props as m_TargetPropPar
            // has children. Only the first patient's props are loaded here.
            for (int j = 0; j < currentIllnessProp.m_TargetPropType.Count; j++)
            {
                m_TargetPropPar.transform.GetChild(j).transform.Find("目标道具").GetComponent<Image>().sprite = SourceManage.Instance.GetPropSprite(currentIllnessProp.m_TargetPropType[j]);
                m_TargetPropPar.transform.GetChild(j).transform.Find("目标道具").GetComponent<Image>().SetNativeSize();
                // Tick marks start hidden at zero scale; ShowTick grows them later.
                m_TargetPropPar.transform.GetChild(j).transform.Find("打勾").localScale = Vector3.zero;
            }
            #endregion

            #region 美美老师的初始显示
            IllnessType m_MeimeiIllnessType = _patientList[RoleType.美美老师];
            m_PatientObject[1].transform.Find("病症表现").GetComponent<Image>().sprite = SourceManage.Instance.GetIllnessExpressionSprite(m_MeimeiIllnessType);
            m_PatientObject[1].transform.Find("病症表现").GetComponent<Image>().SetNativeSize();
            #endregion

            #region 老鼠的初始显示
            IllnessType m_LaoshuIllnessType = _patientList[RoleType.老鼠];
            m_PatientObject[2].transform.Find("病症表现").GetComponent<Image>().sprite = SourceManage.Instance.GetIllnessExpressionSprite(m_LaoshuIllnessType);
            m_PatientObject[2].transform.Find("病症表现").GetComponent<Image>().SetNativeSize();
            #endregion

            TipScale();
        }

        public void ChangePatient(int cureIndex)
        {
            // The single-prop check runs before the coroutine starts, so the slot layout is
            // settled before ShowTick animates the ticks one second later.
            JudgeIsSingeChuangkoutie();
            StartCoroutine(PlayChangePatient(cureIndex));
        }
        //播放病症在病例上变化表现
        public void ShowTick()
        {
            SoundManager.Instance.PlaySound(SoundType.YX1704009, true, true);
            // Both slots always get a tick, the second one 0.25 s after the first. Each tick
            // spawns an effect under its slot, and that effect is destroyed after 1 second.
            m_TargetPropPar.transform.GetChild(0).Find("打勾").DOScale(Vector3.one, 0.5f)
                .SetEase(Ease.OutBounce)
                .OnStart(() =>
                {
                    //播放星星特效
                    GameObject m_Effect1 = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.打钩特效));
                    m_Effect1.transform.parent = m_TargetPropPar.transform.GetChild(0);
                    m_Effect1.transform.localEulerAngles = Vector3.zero;
                    m_Effect1.transform.localPosition = new Vector3(89f, -19.4f, 0f);
                    Destroy(m_Effect1, 1);
                });
            m_TargetPropPar.transform.GetChild(1).Find("打勾").DOScale(Vector3.one, 0.5f)
                .SetEase(Ease.OutBounce)
                .SetDelay(.25f)
                .OnStart(() =>
                {
                    //播放星星特效
                    GameObject m_Effect1 = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.打钩特效));
                    m_Effect1.transform.parent = m_TargetPropPar.transform.GetChild(1);
                    m_Effect1.transform.localEulerAngles = Vector3.zero;
                    m_Effect1.transform.localPosition = new Vector3(89f, -19.4f, 0f);
                    Destroy(m_Effect1, 1);
                });
        }

        //判断是不是只创可贴层
        private void JudgeIsSingeChuangkoutie()
        {
            // Only the 小伤口 illness can switch to the one-prop layout; every other illness keeps
            // both slots.
            if (GameControl.Instance.m_CurrentIllnessType != IllnessType.小伤口)
                return;
            // Counts the finished target props among the active PropUI components under
            // PropManage.
            PropUI[] allProps = PropManage.Instance.GetComponentsInChildren<PropUI>();
            int count = 0;
            for (int i = 0; i < allProps.Length; i++)
            {
                if (allProps[i].m_IsComplete && allProps[i].isTargetProp)
                {
                    count++;
                }
            }
            // With exactly one finished target prop, only one slot stays visible. If slot 0's
            // sprite name contains 创口贴, slot 0 is kept and moved to (94, -26) while slot 1 is
            // scaled to zero; otherwise slot 1 is kept there and slot 0 is hidden.
            if (count == 1)
            {
                DebugBuild.Log("只弄了创口贴");
                if (m_TargetPropPar.transform.GetChild(0).Find("目标道具").GetComponent<Image>().sprite.name.Contains("创口贴"))
                {
                    m_TargetPropPar.transform.GetChild(1).localScale = Vector3.zero;
                    m_TargetPropPar.transform.GetChild(0).localPosition = new Vector3(94f, -26, 0);
                }
                else
                {
                    m_TargetPropPar.transform.GetChild(0).localScale = Vector3.zero;
                    m_TargetPropPar.transform.GetChild(1).localPosition = new Vector3(94f, -26, 0);
                }
            }
        }

        private System.Collections.IEnumerator PlayChangePatient(int cureIndex)
        {
            // cureIndex is 1-based. Values 1 and 2 restart the pulse and drop card cureIndex-1; a
            // value of 3 or more only shows the ticks and then stops at the yield break.
            if (cureIndex < 3)
            {
                TipScale();
            }
            yield return new WaitForSeconds(1);
            ShowTick();
            yield return new WaitForSeconds(1);
            if (cureIndex < 3)
            {
                SoundManager.Instance.PlaySound(SoundType.YX1704012, true, true);
                // Example: cureIndex 1 drops m_PatientObject[0] to local y -600 over 1 s with an
                // accelerating ease and tilts it 30° around z after 0.1 s. A falling-frame effect
                // is parented to the card for 3 s.
                m_PatientObject[cureIndex - 1].transform.DOLocalMoveY(-600, 1f).SetEase(Ease.InCubic)
                    .OnStart(() =>
                    {
                        //播放相框飘落特效
                        GameObject m_Effect = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.相框飘落));
                        m_Effect.transform.parent = m_PatientObject[cureIndex - 1].transform;
                        m_Effect.transform.localEulerAngles = Vector3.zero;
                        m_Effect.transform.localPosition = Vector3.zero;
                        Destroy(m_Effect, 3);
                    });
                m_PatientObject[cureIndex - 1].transform.DOLocalRotate(new Vector3(0, 0, 30), .5f, RotateMode.Fast).SetDelay(.1f);
            }
            else
            {
                yield break;
            }
            SoundManager.Instance.PlaySound(SoundType.YX1704013, true, true);
            // Both slots shrink out over 0.35 s and the wait lets that finish. Only then are
            // positions, ticks and sprites reset, so the swap happens while the slots are hidden.
            m_TargetPropPar.transform.GetChild(0).transform.DOScale(Vector3.zero, .35f);
            m_TargetPropPar.transform.GetChild(1).transform.DOScale(Vector3.zero, .35f);
            yield return new WaitForSeconds(.35f);
            m_TargetPropPar.transform.GetChild(0).localPosition = new Vector3(94f, 39f, 0f);
            m_TargetPropPar.transform.GetChild(1).localPosition = new Vector3(105f, -92f, 0f);
            m_TargetPropPar.transform.GetChild(0).Find("打勾").localScale = Vector3.zero;
            m_TargetPropPar.transform.GetChild(1).Find("打勾").localScale = Vector3.zero;
            // The sprites come from entry cureIndex of m_RoleAssaginIllnessList, which is the next
            // patient when cureIndex 1 has just dropped card 0. Each entry needs a 目标道具 child with
            // at least two children.
            m_TargetPropPar.transform.GetChild(0).Find("目标道具").GetComponent<Image>().sprite = m_RoleAssaginIllnessList[cureIndex].transform.Find("目标道具").GetChild(0).GetComponent<Image>().sprite;
            m_TargetPropPar.transform.GetChild(1).Find("目标道具").GetComponent<Image>().sprite = m_RoleAssaginIllnessList[cureIndex].transform.Find("目标道具").GetChild(1).GetComponent<Image>().sprite;
            m_TargetPropPar.transform.GetChild(0).Find("目标道具").GetComponent<Image>().SetNativeSize();
            m_TargetPropPar.transform.GetChild(1).Find("目标道具").GetComponent<Image>().SetNativeSize();
            // Growing both slots back to full scale also undoes any single-slot layout left by
            // JudgeIsSingeChuangkoutie.
            m_TargetPropPar.transform.GetChild(0).transform.DOScale(Vector3.one, .35f);
            m_TargetPropPar.transform.GetChild(1).transform.DOScale(Vector3.one, .35f);
            yield return new WaitForSeconds(.35f);
        }
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.L))
            {
                // Each L press calls ChangePatient with the counter and then increments it,
                // wrapping 3 back to 1. Presses therefore go 1, 2, 1, 2 and never pass 3.
                if (_index == 3)
                {
                    _index = 1;
                }
                ChangePatient(_index);
                _index++;
            }
        }
    }
}
