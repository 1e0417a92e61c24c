/*
 * Counts a round down from Durition seconds. It ticks once per second through InvokeRepeating,
 * shrinking the image fill and the two-digit label, and calls Lost when the count reaches zero.
 * Two one-off warnings fire as the fill passes 0.6 and 0.2. Ticking runs only while IsStart is
 * true: Enter sets it, GameOver clears it, and pauses by the app or by Nian attacks stop the
 * repeat without losing the count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.SpringFestival
{
    public class TimeBarController : Singleton<TimeBarController>
    {
        public int Durition;
        /// <summary>
        /// 时间更新
        /// </summary>
        public bool IsStart;
        public Text NumText;           //时间更新的文本
        private int _showNum;                  //当前单位时间
        private Image _image;                  //充当事件条的图片
        public float _fillAmount = 1f;         //颜色填充的比例
        private float _timeSpacing;            //总时间划分出的每一段的时间
        private bool _isShowWarningTime1;      //时间过半之后，显示第一阶段标识
        private bool _isShowWarningTime2;      //时间过半之后，显示第二阶段标识
        private Vector3 _originScale;          //时间栏原始大小

        private void Start()
        {
            _image = GetComponent<Image>();
            // Durition must be above zero. With Durition 50, each tick removes 0.02 of the fill.
            _timeSpacing = 1f / Durition;
            _showNum = Durition;
            NumText.text = _showNum.ToString("D2");
            _originScale = transform.parent.localScale;
        }

        public void Enter()
        {
            IsStart = true;
            StartUpdateTime();
        }
        /// <summary>
        /// 计时开始
        /// </summary>
        public void StartUpdateTime()
        {
            // Cancelling first stops two repeats from running at once if this is called while
            // ticking. The first tick comes one second after the restart.
            CancelInvoke("UpdateTime");
            if (IsStart)
                InvokeRepeating("UpdateTime", 1f, 1f);
        }
        /// <summary>
        /// 更新时间条
        /// </summary>
        private void UpdateTime()
        {
            _showNum--;
            _fillAmount -= _timeSpacing;//每一秒更新一次，更新的大小值是划分出来的单位时间
            NumText.text = _showNum.ToString("D2");//显示的秒数，两位一组
            _image.fillAmount = _fillAmount;//看到的颜色是划分出的一个百分比
            // Both checks run on every later tick, and the flags keep each warning to once. With
            // Durition 50, the first warning comes near second 20 and the second near second 40.
            if (_fillAmount <= 0.6f)//超过剩余时间的两个阶段
            {
                ShowTimeCloserFirst();
            }
            if (_fillAmount <= 0.2f)
            {
                ShowTimeCloserEffect();
            }
            // Counted by the whole seconds left, since the float fill can stay a hair above 0.
            if (_showNum <= 0)//结束输掉游戏
            {
                PauseUpdateTime();
                Singleton<PlayGameContrller>.Instance.Lost();
            }
        }

        /// <summary>
        /// 如果时间超过了阶段一，则播放对应的警示动效，并且只显示一次
        /// </summary>
        private void ShowTimeCloserFirst()
        {
            if (!_isShowWarningTime1)
            {
                Singleton<SoundController>.Instance.Play(SoundType.出现红光的警示灯).SetLoop(true).SetID("Warning");; //警示音效
                _isShowWarningTime1 = true;
                Singleton<EffectController>.Instance.IsShowTimeCloserEffect(true);
                // After 3 s the warning sound stops looping, so it ends after its current play,
                // and the red effect is hidden.
                this.InvokeWaitForSeconds(() =>
                {
                    Singleton<SoundController>.Instance.GetSound(SoundType.出现红光的警示灯).SetLoop(false);
                    Singleton<EffectController>.Instance.IsShowTimeCloserEffect(false);
                }, 3);
            }
        }

        /// <summary>
        /// 如果时间超过了阶段二，则播放对应的警示动效，并且只显示一次
        /// </summary>
        private void ShowTimeCloserEffect()
        {
            if (!_isShowWarningTime2)
            {
                Singleton<SoundController>.Instance.PlayWarmingVoice();
                Singleton<SoundController>.Instance.Play(SoundType.出现红光的警示灯).SetLoop(true).SetID("Warning"); //警示音效
                _isShowWarningTime2 = true;
                Singleton<EffectController>.Instance.IsShowTimeCloserEffect(true);
                // Six 0.5 s yoyo loops make three grow-and-shrink pulses of 3 s in total, ending
                // back at the original scale.
                transform.parent.DOScale(_originScale*1.2f, 0.5f).SetLoops(6, LoopType.Yoyo);
            }
        }

        public void PauseUpdateTime()
        {
            CancelInvoke("UpdateTime");
        }

        private void StopUpdateTime()
        {
            PauseUpdateTime();
            _image.fillAmount = 1f;
            _fillAmount = 1f;
        }

        /// <summary>
        /// Resuming the app restarts ticking only if the round is still running.
        /// </summary>
        void OnApplicationPause(bool isPause)
        {
            if (isPause)
            {
                PauseUpdateTime();
            }
            else
            {
                if (IsStart)
                {
                    StartUpdateTime();
                }
            }
        }

        public void GameOver()
        {
            Singleton<SoundController>.Instance.DestroySound(SoundType.出现红光的警示灯,false); 
            IsStart = false;
            PauseUpdateTime();
            // Only the second warning flag is cleared here. Init clears both.
            _isShowWarningTime2 = false;
        }

        public void Init()
        {
            // This refills the bar. IsStart stays as it was, so Enter is needed to tick again.
            StopUpdateTime();
            _isShowWarningTime1 = false;
            _isShowWarningTime2 = false;
            _showNum = Durition;
            NumText.text = _showNum.ToString("D2");

        }
    }
}
