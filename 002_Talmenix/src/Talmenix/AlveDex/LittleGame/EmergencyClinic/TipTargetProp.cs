/*
 * Drives the pop-up case card that lists the target tools for the chosen illness. When GameControl
 * raises ClickIllnessAction, OnSetTargetProp fills the tool slots and the illness picture and
 * clears every tick. ShowTipImage schedules ShowTipInvoke, which makes the button clickable; in
 * forced-guide mode it also adds a guide effect, a voice line and a pulse. HideTipImage cancels
 * that schedule and hides the button. Tapping the button or the dim mask toggles the panel;
 * isCanClick drops clicks while a scale tween runs, and AutoClose shuts an open panel after 3
 * seconds, with prop dragging in PropManage disabled while the panel is open.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class TipTargetProp : Singleton<TipTargetProp>
    {
        public Button m_Button;
        public List<Image> m_ShowPropImage;
        public GameObject ShowImageParent;
        public bool IsOpen;
        /// <summary>
        /// Click gate that starts false and is set true only by ShowTipInvoke, a finished open or
        /// close tween, or the end of AutoClose, so taps during the 0.5 s panel tweens are dropped.
        /// </summary>
        bool isCanClick = false;
        public Image m_Mask;
        public Button m_MaskButton;
        /// <summary>
        /// Shown and faded in only in forced-guide mode, by ShowGuideORHideGuide.
        /// </summary>
        public Image m_GuideMask; int touchIndex;
        public Camera UICamera;
        public GameObject bingli;
        /// <summary>
        /// Callback stored by ShowTipImage and run at most once, then cleared, when the guide mask
        /// is hidden.
        /// </summary>
        public UnityAction ShowTipImageAction;
        private GameObject TipEffect;

        void Start()
        {
            // Start needs GameControl.Instance to exist already, or the subscription fails.
            GameControl.Instance.ClickIllnessAction += OnSetTargetProp;
            m_Button.onClick.AddListener(() =>
            {
                OnShowClickButton();
            });
            // Both the button and the full-screen mask use the same toggle, so tapping the mask
            // closes an open panel.
            m_MaskButton.onClick.AddListener(() =>
            {
                OnShowClickButton();
            });
            // The button starts at scale zero and unclickable until ShowTipImage runs.
            HideTipImage();

        }

        void OnShowClickButton()
        {
            if (!isCanClick)
            {
                return;
            }
            DebugBuild.Log("EventSystem.current.alreadySelecting" + EventSystem.current.alreadySelecting);
            isCanClick = false;
            // Resets the scale before pulsing so that quick repeated taps don't start from a
            // mid-tween scale; two yoyo loops grow to 1.1 over 0.15 s and return to 1.
            DOTween.Kill(transform.localScale);
            transform.localScale = Vector3.one;
            transform.DOScale(Vector3.one * 1.1f, 0.15f)
                .SetLoops(2, LoopType.Yoyo);
            if (!IsOpen)
            {
                // Opening branch: records the analytics event, refreshes the ticks, and dismisses
                // the guide, which also runs any stored ShowTipImageAction.
                UmengCollect.Event(EventName.病例点击的次数);
                UpdateDagou();
                ShowGuideORHideGuide(false);

                DOTween.Kill(ShowImageParent.transform.parent);
                // The panel's parent grows to 1.2 over 0.5 s, and clicks are allowed again only
                // when that finishes.
                ShowImageParent.transform.parent.DOScale((Vector3.one * 1.2f), 0.5f)
                    .OnComplete(() =>
                    {
                        isCanClick = true;
                    });
                Move2CenterPoint(true);
                PropManage.Instance.m_isCanDragProp = false;
                m_Mask.gameObject.SetActive(true);
                // Fades the mask to an alpha of 188/255, about 0.74.
                m_Mask.DOFade(188.0f / 255, 0.3f);
                // Restarts the countdown by name, so a countdown left from an earlier opening
                // can't close this one early.
                StopCoroutine("AutoClose");
                StartCoroutine("AutoClose");
            }
            else
            {
                StopCoroutine("AutoClose");
                // Dragging is re-enabled only after the 0.3 s mask fade completes, not when the
                // panel starts shrinking.
                m_Mask.DOFade(0, 0.3f).OnComplete(() => { m_Mask.gameObject.SetActive(false); PropManage.Instance.m_isCanDragProp = true; });
                DOTween.Kill(ShowImageParent.transform.parent);
                ShowImageParent.transform.parent.DOScale((Vector3.zero), 0.5f)
                    .OnComplete(() =>
                    {
                        isCanClick = true;
                    });
            }
            // Flips the state after either branch; the tween callbacks only touch isCanClick, so
            // they don't depend on IsOpen.
            IsOpen = !IsOpen;
        }

        void Move2CenterPoint(bool isCenter)
        {
            // The target is the bingli object's world position shifted by -200 on z.
            Vector3 moveTargetPos = bingli.transform.position + new Vector3(0, 0, -200);
            // Stops any running move first; with false the panel stays where the kill left it.
            DOTween.Kill(ShowImageParent.transform);
            if (isCenter)
            {
                ShowImageParent.transform.DOMove(moveTargetPos, 0.5f);
            }
        }

        public void ShowTipImage(UnityAction action = null)
        {
            if (action != null)
            {
                ShowTipImageAction = action;
            }
            // Forced guide waits 0.1 s and free mode waits 1.25 s; CancelInvoke first means
            // repeated calls leave only one pending ShowTipInvoke.
            if (UIManage.Instance.isNeedForceGuide)
            {
                CancelInvoke("ShowTipInvoke");
                Invoke("ShowTipInvoke", 0.1f);
            }
            else
            {
                CancelInvoke("ShowTipInvoke");
                Invoke("ShowTipInvoke", 1.25f);
            }
        }

        //滑动引导or消失
        private void ShowGuideORHideGuide(bool isShow)
        {
            // Outside forced-guide mode both showing and hiding do nothing, so the stored action
            // is not run on this path.
            if (UIManage.Instance.isNeedForceGuide)
            {
                if (isShow)
                {
                    m_GuideMask.gameObject.SetActive(true);
                    m_GuideMask.DOFade(188.0f / 255, 0.3f);
                    // Hides the guide by itself after 5 s; a second hide is harmless because the
                    // stored action was cleared after its first run.
                    this.InvokeWaitForSeconds(() => { ShowGuideORHideGuide(false); }, 5f);
                }
                else
                {
                    DestoryTipEffect();
                    if (ShowTipImageAction != null)
                    {
                        ShowTipImageAction();
                        ShowTipImageAction = null;
                    }
                    m_GuideMask.gameObject.SetActive(false);
                }
            }

        }

        private void DestoryTipEffect()
        {
            // Does nothing when no effect has been spawned.
            if (TipEffect != null)
            {
                Destroy(TipEffect);
            }
        }

        void ShowTipInvoke()
        {
            if (UIManage.Instance.isNeedForceGuide)
            {
                // The effect is parented to this button at its local origin with zero rotation, so
                // it sits on the button.
                TipEffect = Instantiate(SourceManage.Instance.GetEffectPrefab(EffectName.病例ui引导));
                TipEffect.transform.parent = transform;
                TipEffect.transform.localEulerAngles = Vector3.zero;
                TipEffect.transform.localPosition = Vector3.zero;
                // After 1 s the voice plays and the button pulses with four 0.25 s yoyo loops: up
                // to 1.2 and back twice, ending at 1.
                this.InvokeWaitForSeconds(() =>
                {
                    SoundManager.Instance.PlayVoice(VoiceType.打开病例看看哪个工具可以治疗);
                    transform.DOScale(Vector3.one * 1.2f, 0.25f)
                    .SetLoops(4, LoopType.Yoyo);
                }, 1);
            }

            ShowGuideORHideGuide(true);
            // Restores the scale that HideTipImage set to zero, so the button is visible again
            // before clicks are allowed.
            transform.localScale = Vector3.one;
            isCanClick = true;


        }

        public void HideTipImage()
        {
            CancelInvoke("ShowTipInvoke");
            isCanClick = false;
            // Hides the button by scale instead of deactivating it, so invokes and coroutines on
            // this object keep working.
            transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Closes the panel 3 s after it opens: it marks the panel closed and blocks clicks,
        /// shrinks it after 0.1 s, then after another 0.5 s allows clicks and dragging again, about
        /// 3.6 s in all.
        /// </summary>
        IEnumerator AutoClose()
        {
            yield return new WaitForSeconds(3f);
            IsOpen = false;
            isCanClick = false;
            yield return new WaitForSeconds(0.1f);
            DOTween.Kill(ShowImageParent.transform);
            ShowImageParent.transform.parent.DOScale((Vector3.zero), 0.5f);
            m_Mask.DOFade(0, 0.3f).OnComplete(() => { m_Mask.gameObject.SetActive(false); });
            yield return new WaitForSeconds(0.5f);
            isCanClick = true;
            PropManage.Instance.m_isCanDragProp = true;
        }

        /// <summary>
        /// Ticks the card slot of a completed target tool. If several match, the last one wins. If
        /// none do, nothing is ticked. Matching uses a substring of the sprite name. Any
        /// completed tool whose name contains the scanner word ticks every scanner-named slot.
        /// </summary>
        void UpdateDagou()
        {
            // The no-argument overload skips inactive objects, so only active PropUI children
            // under PropManage are checked.
            PropUI[] conponets = PropManage.Instance.GetComponentsInChildren<PropUI>();
            PropType propType = PropType.体温计;
            bool hasComplete = false;
            for (int i = 0; i < conponets.Length; i++)
            {
                if (conponets[i].m_IsComplete && conponets[i].isTargetProp)
                {
                    propType = conponets[i].m_CurrentPropType;
                    hasComplete = true;
                }
            }
            if (!hasComplete)
            {
                return;
            }

            for (int i = 0; i < m_ShowPropImage.Count; i++)
            {
                if (m_ShowPropImage[i].sprite.name.Contains(propType.ToString()))
                {
                    // Expects each slot image's parent to have a child named 打勾, and shows it by
                    // setting its scale to one.
                    m_ShowPropImage[i].transform.parent.Find("打勾").localScale = Vector3.one;
                }

                if (propType.ToString().Contains("扫描仪") && m_ShowPropImage[i].sprite.name.Contains("扫描仪"))
                {
                    m_ShowPropImage[i].transform.parent.Find("打勾").localScale = Vector3.one;
                }
            }
        }

        void OnSetTargetProp(RoleType _roleType, IllnessType _illnessType)
        {
            IllnessTargetPropConfig illnessTargetProp = GameControl.Instance.m_IllnessTargetPropConfig;
            // Uses the first config entry whose illness type matches.
            IllnessProp illnessProp = illnessTargetProp.m_IllnessProp.Find((IllnessProp s) => { return s.m_IllnessType == _illnessType; });

            // Fills only as many slots as there are target types, starting at slot 0; slots past
            // that count keep their previous sprites.
            for (int i = 0; i < illnessProp.m_TargetPropType.Count; i++)
            {
                m_ShowPropImage[i].sprite = SourceManage.Instance.GetPropSprite(illnessProp.m_TargetPropType[i]);
                m_ShowPropImage[i].SetNativeSize();
            }
            ShowImageParent.transform.Find("人物/兔子/病症表现").GetComponent<Image>().sprite = SourceManage.Instance.GetIllnessExpressionSprite(_illnessType);
            ShowImageParent.transform.Find("人物/兔子/病症表现").GetComponent<Image>().SetNativeSize();

            // Hides the tick in every slot, including slots beyond the target count, so a new case
            // starts with no ticks.
            for (int i = 0; i < m_ShowPropImage.Count; i++)
            {
                m_ShowPropImage[i].transform.parent.Find("打勾").localScale = Vector3.zero;
            }
        }

    }
}
