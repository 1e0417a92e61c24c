/*
 * Drives one app's progress row, made of a shader-driven bar, a coin count and a completion icon.
 * SetData chooses one of three displays from the install state, the accumulated time and the
 * take-effect flag: hidden bar, partial progress, or completed. Progress is written to the
 * _ProgressVal property of a per-instance material copy made in Awake. PlayTakeEffectAnimation
 * counts the shown coins down one per frame, then switches to the completed display.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Talmenix.Product
{
    public class PCSchedulePlayProgress : MonoBehaviour
    {
        [SerializeField]
        GameObject coinIcon;
        [SerializeField]
        Text coinText;
        [SerializeField]
        GameObject completeIcon;
        [SerializeField]
        Image progressBar;

        /// <summary>
        /// Full bar width captured in Awake; SetDefault restores it and SetTakeEffect halves it.
        /// </summary>
        float originProgressWidth;

        private void Awake()
        {
            coinText.text = PCScheduleUtil.COIN_PER_APP.ToString();
            // Copying the material means property changes affect only this bar, not others that
            // share the asset.
            progressBar.material = new Material(progressBar.material);
            completeIcon.gameObject.SetActive(false);
            originProgressWidth = progressBar.rectTransform.sizeDelta.x;
        }

        public void SetData(PCScheduleItemData data)
        {
            SetData(data.isInstall, data.time, data.isTakeEffect);
        }

        /// <summary>
        /// 进度条数据设定
        /// </summary>
        /// <param name="isInstall">是否安装</param>
        /// <param name="time">时长</param>
        /// <param name="isTakeEffect">是否生效0未结算 1以结算</param>
        public void SetData(bool isInstall, float time, string isTakeEffect)
        {
            if (isInstall)
            {
                // Example: a time of 900 against SETTLEMENT_TIME 1800 gives 0.5; anything above
                // 1800 is clamped to 1 by SetProgress.
                float progress = time / PCScheduleUtil.SETTLEMENT_TIME;
                // Compared as a string, so null or any value other than "1" is treated as not
                // settled.
                if (isTakeEffect == PCScheduleUtil.TAKE_EFFECT)
                {
                    SetTakeEffect();
                }
                else
                {
                    SetDefault();
                    SetBarEnable(true);
                    SetProgress(progress);
                }
            }
            else
            {
                SetDefault();
                // Not installed: the bar, coin text and coin icon are all hidden.
                SetBarEnable(false);
            }
        }

        /// <summary>
        /// 设定余额
        /// </summary>
        /// <param name="val"></param>
        public void SetCoin(int val)
        {
            coinText.text = val.ToString();
        }

        public void SetDefault()
        {
            progressBar.gameObject.SetActive(true);
            progressBar.rectTransform.SetWidth(originProgressWidth);
            coinText.gameObject.SetActive(true);
            coinText.text = PCScheduleUtil.COIN_PER_APP.ToString();
            coinIcon.SetActive(false);
            completeIcon.gameObject.SetActive(false);
        }

        public void SetTakeEffect()
        {
            SetBarEnable(true);
            coinText.gameObject.SetActive(false);
            coinIcon.SetActive(false);
            progressBar.material.SetFloat("_Disable", 0);
            // The completed state shows a half-width bar filled to 1 beside the completion icon.
            progressBar.rectTransform.SetWidth(originProgressWidth / 2);
            SetProgress(1f);
            completeIcon.gameObject.SetActive(true);
        }

        public void SetBarEnable(bool enable)
        {
            progressBar.gameObject.SetActive(enable);
            coinText.gameObject.SetActive(enable);
            coinIcon.SetActive(enable);

        }

        /// <summary>
        /// 设定进度
        /// </summary>
        /// <param name="progress">浮点型0-1</param>
        public void SetProgress(float progress)
        {
            progress = Mathf.Clamp01(progress);
            progressBar.material.SetFloat("_ProgressVal", progress);
        }

        /// <summary>
        /// 设定进度
        /// </summary>
        /// <param name="percentage">百分比</param>
        public void SetProgress(int percentage)
        {
            // Example: 50 becomes 0.5.
            SetProgress(percentage / 100f);
        }

        public void PlayTakeEffectAnimation()
        {
            StartCoroutine(TakeEffectAnimCoroutine());
        }

        IEnumerator TakeEffectAnimCoroutine()
        {
            // Parses the shown count; from 15 the text shows 14 down to 0, one value per frame
            // over 15 frames, before the completed display replaces it.
            int val = int.Parse(coinText.text);
            while (val-- > 0)
            {
                coinText.text = val.ToString();
                yield return null;
            }
            SetTakeEffect();
        }
    }
}
