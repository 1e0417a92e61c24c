/*
 * Exposes native iOS features to game code as static methods, each forwarding to a function bound
 * with DllImport("__Internal"), which is how Unity calls native code linked into the iOS player.
 * Ad, video and ad-view calls read the current language through BasicEntryInternalExt.GetLanguage
 * on the shared BasicEntry and pass it along with their other arguments. Several methods hand
 * callback object or method names to the native side as plain strings. Only some wrappers return
 * early when Application.isEditor is true; the rest call native code wherever they run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using Talmenix.Uno;
using System.Runtime.InteropServices;

namespace Talmenix.Product
{
    //ios原生方法
    public class BabyIOS : MonoBehaviour
    {
        /// <summary>
        /// Each extern below is resolved by name against the native iOS code, so a name or
        /// signature that the native side lacks is not caught when Unity compiles the scripts, only
        /// in the iOS build or at run time.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void _registerMemoryWarnningNotification(string objectName, string callback);//注册内存不足通知
        [DllImport("__Internal")]
        private static extern void _startWithTalkingData();//统计诞生
        [DllImport("__Internal")]
        private static extern void _startWithUmeng();//友盟诞生（统计）
        [DllImport("__Internal")]
        private static extern string _getBBAdStateForKey(string key);//bb广告开关
        [DllImport("__Internal")]
        private static extern string _getADData(int type, string lan);//获取广告数据
        [DllImport("__Internal")]
        private static extern void _playStartVideo(string lan, string path, string backObj, string backMethod);//播放宝箱视频广告
        [DllImport("__Internal")]
        private static extern void _writeShowTime(string key, string updateTime);//存储展示次数
        [DllImport("__Internal")]
        private static extern void _showAppStore(string identifier, string callbackObj);//展示App Store
        [DllImport("__Internal")]
        private static extern bool APCheckIfAppInstalled(string urlSchemes);//查询某应用是否安装
        [DllImport("__Internal")]
        private static extern void _addAdWebView(int kind);//添加广告网页
        [DllImport("__Internal")]
        private static extern void _addAdVideoView();//视频广告
        [DllImport("__Internal")]
        private static extern void _setDataWithKeyAndValue(string key,string value);//设置数据
        [DllImport("__Internal")]
        private static extern void _showVerify(int kind, string callback);//家长验证
        [DllImport("__Internal")]
        private static extern void _showKidVerify(string callback);//儿童验证
        [DllImport("__Internal")]
        private static extern void _showParentCenter(string callBack);//家长中心
        [DllImport("__Internal")]
        private static extern void _showRest(string callback);//休息
        [DllImport("__Internal")]
        private static extern void _setKeychainValue(string key,string value);//保存数据到钥匙串
        [DllImport("__Internal")]
        private static extern void _deleteKeychain(string key);
        [DllImport("__Internal")]
        private static extern string _getKeychainValue(string key);
        /// <summary>
        /// The ADPosition enum is marshalled as its underlying integer, so the native side sees a
        /// number rather than a name.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void _addAd(ADPosition layout, string language);//播放广告
        [DllImport("__Internal")]
        private static extern void _hideAd();//隐藏广告
        [DllImport("__Internal")]
        private static extern void _jumpYouTubeChannel();//跳转到youtube频道
        [DllImport("__Internal")]
        private static extern void _addTalmenixWebView();//打开网页
        [DllImport("__Internal")]
        private static extern void _playVideoList(string url,string backPath);//播放视频列表
        [DllImport("__Internal")]
        private static extern void _playYouTuBeList(string url,string backPath);//播放YouTube视频列表
        [DllImport("__Internal")]
        private static extern string _getSelfAppleId();//获取appId
        [DllImport("__Internal")]
        private static extern void _showArabiaSupport();
        [DllImport("__Internal")]
        private static extern void _setStatusBarHidden();//设置状态栏 隐藏
        [DllImport("__Internal")]
        private static extern void _showToast(string message);//显示toast
        [DllImport("__Internal")]
        private static extern void _isAllowToRest(bool boolValue);//能否休息
        [DllImport("__Internal")]
        private static extern void _eventid(string eventId,bool isAiolos);//默认的统计
        [DllImport("__Internal")]
        private static extern void _eventLabel(string eventId,string label,bool isAiolos);
        [DllImport("__Internal")]
        private static extern void _eventLabels(string eventId,string label,string label_1,bool isAiolos);

        /// <summary>
        /// 内存监听
        /// </summary>
        public static void RegisterReceiveMemoryWarnningNotification()
        {
            // There is no __Internal library in the editor, so this early return keeps the extern
            // from being called where it cannot be resolved.
            if (Application.isEditor)
                return;

            _registerMemoryWarnningNotification("NativePluginEventHandler", "onReceiveMemoryWarrning");
        }
        
        /// <summary>
        /// 统计诞生
        /// </summary>
        public static void StartWithTalkingData()
        {
            if (Application.isEditor)
                return;

            _startWithTalkingData();
        }

        public static void StartWithUmeng()
        {
            if(Application.isEditor)
                return;
            _startWithUmeng();
        }
        
        /// <summary>
        /// bb开关
        /// </summary>
        /// <returns></returns>
        public static string GetBBAdStateForKey(string key)
        {
            // Unlike most wrappers here, this one has no editor guard and always calls the native
            // function.
            string status = _getBBAdStateForKey(key);
            // A null or empty answer is logged and treated as on, returning "1".
            if (string.IsNullOrEmpty(status))
            {
                Debug.LogError("_getBBAdStateForKey返回的是空 " + key);
                return "1";
            }
            else
            {
                // Only the welcome_re_state key may pass values other than "0" and "1" through;
                // for example "2" comes back as "2" for that key but as "1" for any other key.
                if (status != "0" && key == "welcome_re_state")
                {
                  return status;
                }
                // "0" stays "0" for every key; any remaining value collapses to "1".
                if(status == "0")
                {
                    return "0";
                }
                return "1";
            }
        }

        /// <summary>
        /// 获取广告数据
        /// </summary>
        /// <returns></returns>
        public static string GetAdvertisementData(ADType type)
        {
            // Returns null in the editor, so callers have to handle a null result.
            if (Application.isEditor)
                return null;

            string lan = BasicEntryInternalExt.GetLanguage(LazyEasyAccess<BasicEntry>.Ins);
            // The ADType is sent as its integer value, so renumbering or reordering that enum
            // changes what the native side receives.
            return _getADData((int)type, lan);
        }
        
        /// <summary>
        /// 播放视频
        /// </summary>
        /// <param name="videoName">文件名字</param>
        public static void PlayBoxVideo(string videoName, string backObj, string backMethod)
        {
            string lan = BasicEntryInternalExt.GetLanguage(LazyEasyAccess<BasicEntry>.Ins);
            // The file name is prefixed with res/mov/, so "intro.mp4" is sent as
            // "res/mov/intro.mp4"; backObj and backMethod are passed on unchanged.
            _playStartVideo(lan, "res/mov/" + videoName, backObj, backMethod);
        }

        /// <summary>
        /// 存储展示次数
        /// </summary>
        public static void WriteShowTime(string key, string updateTime)
        {
            _writeShowTime(key, updateTime);
        }

        /// <summary>
        /// 跳转到App store
        /// </summary>
        /// <param name="identifier"></param>
        public static void ShowAppStore(string identifier, string callbackObj)
        {
            _showAppStore(identifier, callbackObj);
        }

        /// <summary>
        /// 是否安装相应的应用
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns></returns>
        public static bool IsAppInstalled(string packageName)
        {
            if (Application.isEditor)
                return false;

            return APCheckIfAppInstalled(packageName + "://");
        }

        /// <summary>
        /// 添加广告网页
        /// </summary>
        /// <param name="kind"></param>
        public static void AddAdWebView(int kind)
        {
            _addAdWebView(kind);
        }
        
        /// <summary>
        /// adVideoView视频广告
        /// </summary>
        public static void AddAdVideoView()
        {
            _addAdVideoView();
        }

        public static void SetDataWithKeyAndValue(string key, string value)
        {
            if (Application.isEditor)
                return;

            _setDataWithKeyAndValue(key, value);
        }

        /**
         * 主动调用家长验证
         */
        public static void ShowVerify(VerifyType type, string callback = "VERIFY_CALLBACK")
        {
            // Kid verification ignores the callback argument and goes through ShowKidVerify with
            // KidVerifyCallback; every other type sends its enum integer together with the given
            // callback.
            if (type == VerifyType.KidVerify)
                ShowKidVerify("KidVerifyCallback");
            else
                _showVerify((int)type, callback);
        }
        
        /// <summary>
        /// 儿童验证
        /// </summary>
        public static void ShowKidVerify(string callback = "KidVerifyCallback")
        {
            _showKidVerify(callback);
        }

        public static void ShowParentCenter(string call = "PARENT_CENTER_CALLBACK")
        {
            _showParentCenter(call);
        }

        public static void ShowRest(string callback = "REST_CALLBACK")
        {
            _showRest(callback);
        }

        /// <summary>
        /// 将key-value写入钥匙串
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetKeychainValue(string key,string value)
        {
            _setKeychainValue(key,value);
        }

        public static void DeleteKeychain(string key)
        {
            _deleteKeychain(key);
        }

        public static string GetKeychainValue(string key)
        {
            // The native string is returned as is, with none of the empty-value defaulting that
            // GetBBAdStateForKey applies.
            return _getKeychainValue(key);
        }

        /// <summary>
        /// 显示原生广告view
        /// </summary>
        /// <param name="layout">布局位置</param>
        public static void ShowAdView(ADPosition layout)
        {
            // The language is read again on every call, so a language change takes effect on the
            // next ad view shown.
            _addAd(layout, BasicEntryInternalExt.GetLanguage(LazyEasyAccess<BasicEntry>.Ins));
        }
        
        /// <summary>
        /// 隐藏原生广告view
        /// </summary>
        public static void HideAdView()
        {
            _hideAd();
        }
        
        /// <summary>
        /// 跳转到youtobe频道
        /// </summary>
        public static void JumpYouTubeChannel()
        {
            _jumpYouTubeChannel();
        }
        
        /// <summary>
        /// 打开WebView
        /// </summary>
        public static void AddTalmenixWebView()
        {
            _addTalmenixWebView();
        }

        /// <summary>
        /// 进播放列表 - 视频格式
        /// </summary>
        public static void PlayVideoList(string url)
        {
            // All audio is muted before the native player is asked to play; this method never
            // unmutes, so sound stays off after it returns.
            BBAudio.SetMuteAll(true);
            // The second argument is a fixed path under Data/Raw, the folder where the iOS player
            // keeps StreamingAssets content.
            _playVideoList(url, "Data/Raw/res/back.png");
        }

        public static string GetSelfAppleId()
        {
            return _getSelfAppleId();
        }

        public static void SetStatusBarHidden()
        {
            _setStatusBarHidden();
        }

        public static void ShowToast(string message)
        {
            if (Application.isEditor)
                return;

            _showToast(message);
        }

        public static void ChangeEnterRest(string state)
        {
            if (Application.isEditor)
                return;

            // Only "1" allows rest; "0", null and any other string leave boolValue false, since a
            // switch on null matches no case.
            bool boolValue = false;
            switch (state)
            {
                case "1":
                    boolValue = true;
                    break;
                case "0":
                    boolValue = false;
                    break;
            }
            _isAllowToRest(boolValue);
        }
        
        public static void Eventid(string eventId, bool isAiolos)
        {
            if (Application.isEditor)
                return;
            _eventid(eventId, isAiolos);
        }
        
        public static void Eventid(string eventId, string label, bool isAiolos)
        {
            if (Application.isEditor)
                return;

            // A null or empty label is replaced with "-1", so the native call never receives an
            // empty label.
            if (string.IsNullOrEmpty(label))
                label = "-1";

            _eventLabel(eventId, label,isAiolos);
        }
        
        public static void Eventid(string eventId, string label, string label_1, bool isAiolos)
        {
            if (Application.isEditor)
                return;

            // Each label is checked on its own, so ("a", null) is sent as ("a", "-1").
            if (string.IsNullOrEmpty(label))
                label = "-1";
            if (string.IsNullOrEmpty(label_1))
                label_1 = "-1";
            
            _eventLabels(eventId, label, label_1, isAiolos);
        }
    }
}
