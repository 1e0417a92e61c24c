/*
 * Runs a timed ad loop for the A005 channel only, using one persistent object created on first
 * access to Instance. While playing, Update compares Time.time with a start mark and calls
 * BabyAndroid.ShowOlderAgeNative once more than 180 seconds have passed, then restarts the count.
 * ResetAgeAdTimeEndWel starts the playing phase; DelayInvoke ends it and, one second later, shows
 * the ad once. isAlreadyShowADinGameScene links both paths, so that delayed show is skipped right
 * after a timed show and right after creation.
 */
using UnityEngine;
using UnityEngine.UI;
using Talmenix.Uno;


namespace Talmenix.Product
{
    public class ShowNativeAD : MonoBehaviour
    {
        /// <summary>
        /// Measured in Time.time seconds, which follow Time.timeScale, so the wait stretches when
        /// the game is slowed or paused.
        /// </summary>
        public const float AD_TIME = 180.0f;
            private static ShowNativeAD instance;
            private bool isA005;
            private bool isPlaying;
            private bool isAlreadyShowADinGameScene;
            private float currentTime;

            public static ShowNativeAD Instance
            {
                get
                {
                    if (instance == null)
                    {
                        Debug.Log("==========Init ad");
                        //自动加载
                        GameObject gameObject = new GameObject();
                        gameObject.name = "[ShowNativeAD]";
                        //添加组件
                        instance = gameObject.AddComponent<ShowNativeAD>();
                        // Awake has already run inside AddComponent, so this is set after it;
                        // starting true makes the first delayed show after creation be skipped.
                        instance.isAlreadyShowADinGameScene = true;
                        //不销毁
                        DontDestroyOnLoad(instance.gameObject);
                    }
                    return instance;
                }
            }

            #region "根据时间 自动弹窗"
            /**
             * 延迟多久执行
             */
            public void DelayInvoke()
            {
                isPlaying = false; 
                // Invoke finds the method by its name string, so renaming
                // ShowOlderAgeNativeIsBegin breaks this call without a compile error.
                Invoke("ShowOlderAgeNativeIsBegin", 1.0f);
            }

            private void ShowOlderAgeNativeIsBegin()
            {
                // Also skips if ResetAgeAdTimeEndWel set isPlaying again during the one-second
                // delay.
                if (!isA005 || isPlaying)
                    return;

                if (isAlreadyShowADinGameScene)
                {
                    isAlreadyShowADinGameScene = false;
                    return;
                }
            
                BabyAndroid.ShowOlderAgeNative();
                Debug.Log("=========ShowOlderAgeNative==");
            }

            private void ShowOlderAgeNativeIsPlaying()
            {
                if (!isA005 || !isPlaying)
                    return;

                // Restarting the count here is what spaces timed shows 180 seconds apart; without
                // it Update would call this every frame once the limit passed.
                ResetAgeAdTime();
                isAlreadyShowADinGameScene = true;
                BabyAndroid.ShowOlderAgeNative();
                Debug.Log("=========ShowOlderAgeNative==");
            }

            private void ResetAgeAdTime()
            {
                currentTime = Time.time;
            }

            /**
             * 欢迎页准备播放视频
             */
            public void ResetAgeAdTimeEndWel()
            {
                isPlaying = true;
                ResetAgeAdTime();
            }
            #endregion
        
            private void Awake()
            {
                if (BasicEntryInternalExt.Channel(LazyEasyAccess<BasicEntry>.Ins)== Uno.Internal.BabyChannel.A005)
                {
                    Debug.Log("======================A005");
                    isA005 = true;
                }
                ResetAgeAdTime();
            }

            private void Update()
            {
                if (!isA005 || !isPlaying)
                    return;
            
                // Example: with currentTime 10 and Time.time 190.5 the gap is 180.5, so the ad
                // shows and the count restarts from 190.5; a gap of exactly 180 is not enough.
                if ((Time.time - currentTime) > AD_TIME)
                    ShowOlderAgeNativeIsPlaying();
            }
    }
}
