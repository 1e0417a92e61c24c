using DG.Tweening;
using UnityEngine;

namespace Talmenix.alvedex.Prompt
{
    public class ItemPromptClick : MonoBehaviour
    {
        /// <summary>
        /// 是否执行了提示点击
        /// </summary>
        private bool isPromptClick;
        /// <summary>
        /// 计时时间
        /// </summary>
        private float promptTime;
        /// <summary>
        /// 变化时的初始倍数
        /// </summary>
        private Vector3 startScale;
        /// <summary>
        /// 提示方式
        /// </summary>
        private bool isLinear;
        /// <summary>
        /// 播放速度
        /// </summary>
        private float cdTime;
        /// <summary>
        /// 双击的差值倍数
        /// </summary>
        private float scaleDoubleValue;
    
        // Start is called before the first frame update
        void Start()
        {
        }

        private void Awake()
        {
        }

        /// <summary>
        /// 执行放大的提示
        /// </summary>
        /// <param name="linear">是否放大缩小</param>
        /// <param name="cd">时间间隔</param>
        /// <param name="doubleValue">差值倍数</param>
        /// <param name="isStartOnce">第一次不等时间执行,目前只用于验证图片提示</param>
        public void ShowScalePrompt(bool linear,float cd,float doubleValue = 1.3f,bool isStartOnce = true)
        {
            // startScale is captured when isStartOnce is true, or when it was never set. Otherwise
            // it keeps its earlier value.
            isPromptClick = true;
            promptTime = 0;
            isLinear = linear;
            cdTime = cd;
            scaleDoubleValue = doubleValue;
            if (!isStartOnce && startScale == Vector3.zero)
            {
                startScale = this.transform.localScale;
            }

            if (isStartOnce)
            {
                // Starting the timer at cdTime makes the first pulse run on the next Update
                // without waiting.
                promptTime = cdTime;
                startScale = this.transform.localScale;
            }
        }
        /// <summary>
        /// 停止动作提示
        /// </summary>
        public void StopPrompt()
        {
            isPromptClick = false;
            // Pauses the running tween rather than killing it, then snaps the scale back.
            transform.DOPause();
            //还原动作
            transform.localScale = startScale;
            promptTime = 0;
        }
        
        /// <summary>
        /// 刷新提示
        /// </summary>
        void Update()
        {
            if (isPromptClick == false)
            {
                return;
            }
            promptTime += Time.deltaTime;
            if (promptTime < cdTime)
            {
                return;
            }
            
            
            // The timer restarts when a pulse starts, so pulses begin every cdTime seconds. With
            // cd under 0.8 s they overlap.
            promptTime = 0;
            if (isLinear)
            {
                // Four 0.2 s yoyo loops take 0.8 s and end at startScale. For example, 1 → 1.3 → 1
                // → 1.3 → 1.
                transform.DOScale(startScale*scaleDoubleValue, 0.2f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.Linear);
            }
            else
            {
                // Same pulse with DOTween's default ease instead of linear.
                transform.DOScale(startScale*scaleDoubleValue, 0.2f).SetLoops(4, LoopType.Yoyo);
            }
        }
    }
}
