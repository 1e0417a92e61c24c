/*
 * Drives the scene as a chain of steps, each passing the next as the completion callback to
 * QIQIControl so it runs only after the character's walk or speech ends. Start turns on background
 * sound, sets CurrentScreenType from the aspect ratio and registers SpeechResult with the speech
 * listener, then starts the chain. Step2 and Step6 start no next step, so the chain continues only
 * when Step3 or Step7 is called from outside this class. The closing speech round allows one retry
 * on silence, then returns to the main scene on any outcome.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Talmenix.Uno;
using Talmenix.Alvedex;

namespace SortingClothes
{
    public class GameMain : Singleton<GameMain>
    {
        public CommonSpeechListener.SpeechListenerControl slc;

        /// <summary>
        /// Set in Start by SetScreenType; QIQIControl reads it to pick the entry point, the walk
        /// time and the exit delay.
        /// </summary>
        public ScreenType CurrentScreenType; //设备屏幕分辨率类型
        /// <summary>
        /// Marks whether silence has already used its one retry; SpeechResult clears it on the
        /// first empty result.
        /// </summary>
        bool _isFristTime = true;

        void SetScreenType()
        {
            // The ratio is width over height. 1920x1080 gives 1.778, within 0.2 of 16/9. 2160x1080
            // gives 2.0, which is 0.22 from 16/9 but within 0.1 of 2, so Screen2X1. 1024x768 gives
            // 1.333, and 2340x1080 gives 2.17, so both fall through to Screen4X3. The 16:9 test
            // runs first, so ratios from about 1.58 to 1.98 count as 16:9.
            if (Mathf.Abs((Screen.width * 1.0f / Screen.height) - (16f / 9)) < 0.2f) { CurrentScreenType = ScreenType.Screen16X9;}
            else if (Mathf.Abs((Screen.width * 1.0f / Screen.height) - (2f / 1)) < 0.1f) { CurrentScreenType = ScreenType.Screen2X1; }
            else { CurrentScreenType = ScreenType.Screen4X3; }
        }

        public void EventWithAge(string eventString, string value)
        {
        }


        void Start()
        {
            SoundControl.Instance.IsPlayBgSound(true);
            SetScreenType();
            slc.Init(SpeechResult);
            StartGame();
        }

        void StartGame()
        {
            QIQIControl.Instance.ChangeQIQI(QIQIType.入场, Step0);
        }

        void Step0()
        {
            QIQIControl.Instance.ChangeQIQI(QIQIType.开场白, Step1);
            CameraControl.Instance.ChangeCamera(CameraType.回到初始镜头位置, null);
        }


        public void Step1()
        {
            Step2();
        }


        //开始整理衣服
        public void Step2()
        {
            QIQIControl.Instance.ChangeQIQI(QIQIType.开始叠衣服);
            ClothesControl.Instance.ChangeClothes(ClothesType.开始叠衣服);
            CameraControl.Instance.ChangeCamera(CameraType.整理衣服特写镜头, null);
        }

        //结束整理衣服
        public void Step3()
        {
            QIQIControl.Instance.ChangeQIQI(QIQIType.叠衣服完成,Step4);
            CameraControl.Instance.ChangeCamera(CameraType.回到初始镜头位置, null);
            // The folded effect is switched on here and off again at the start of Step4, which
            // runs once the 叠衣服完成 speech finishes.
            EffectControl.Instance.IsPlayFoldedEffect(true);
        }
        //去衣柜
        public void Step4()
        {
            EffectControl.Instance.IsPlayFoldedEffect(false);
            QIQIControl.Instance.ChangeQIQI(QIQIType.去衣柜, Step5);
            CameraControl.Instance.ChangeCamera(CameraType.去衣柜镜头跟随,null);
        }
        //到衣柜
        public void Step5()
        {
            QIQIControl.Instance.ChangeQIQI(QIQIType.到衣柜, Step6);
        }

        //放衣服
        public void Step6()
        {
            ClothesControl.Instance.OpenDrag();
            CameraControl.Instance.ChangeCamera(CameraType.放衣服镜头, null);

        }

        public void Step7()
        {
            QIQIControl.Instance.QIQISpeak(VoiceType.太棒啦所有衣服都整理好了我们一起大声说衣服好整齐, OpenSpeech);
        }


        public void OpenSpeech()
        {
            // Background sound is muted while listening and turned back on in SpeechResult.
            SoundControl.Instance.IsPlayBgSound(false);
            slc.StartSpeech();
        }

        public void SpeechResult(string message)
        {

            // The listener is ended and background sound restored before the result is checked, so
            // both happen on every outcome.
            slc.EndSpeech(true);
            SoundControl.Instance.IsPlayBgSound(true);
            if (string.IsNullOrEmpty(message))
            {
                // A null or empty result counts as silence. The first time, Step7 replays the
                // prompt and reopens listening. The second time, QIQI says a closing line and then
                // walks off with GoMain as its callback.
                if (_isFristTime)
                {
                    _isFristTime = false;
                    Step7();
                }
                else
                {
                    QIQIControl.Instance.QIQISpeak(VoiceType.咦你去哪儿啦怎么不说话呀哈哈哈我们回客厅玩吧);
                    // The walk is delayed by the length of the same clip, so it starts when the
                    // line has finished.
                    this.InvokeWaitForSeconds(() => {
                        QIQIControl.Instance.ChangeQIQI(QIQIType.去主场景,GoMain);

                    }, SoundControl.Instance.GetSoundLength(VoiceType.咦你去哪儿啦怎么不说话呀哈哈哈我们回客厅玩吧));
                }

            }
            else
            {
                QIQIControl.Instance.QIQISpeak(VoiceType.你说的真棒我们一起回客厅玩吧);
                this.InvokeWaitForSeconds(() => {
                    QIQIControl.Instance.ChangeQIQI(QIQIType.去主场景, GoMain);
                }, SoundControl.Instance.GetSoundLength(VoiceType.你说的真棒我们一起回客厅玩吧));
            }
        }

        public void GoMain()
        {
            UIControl.Instance.BackMain();
        }


        void OnDestroy()
        {
            AssetBundleLoader.Unload();
        }

        void OnGUI()
        {
            // Debug builds only: below a gap of a quarter of the screen height, two buttons each
            // one eighth of the height tall reload this scene or load the other one.
            if (LazyEasyAccess<BasicEntry>.Ins.IsDebugBuild())
            {
                GUILayout.Space(Screen.height / 4);
                if (GUILayout.Button("重新开始", GUILayout.Height(Screen.height / 8)))
                {
                    SceneManager.LoadScene("整理衣服");
                }
                if (GUILayout.Button("洗衣服", GUILayout.Height(Screen.height / 8)))
                {
                    SceneManager.LoadScene("洗衣服");
                }
            }
        }
    }
}
