/*
 * Reads feature switches from the native key-value store through NativeEntry.GetStringForKey, one
 * getter per key. Boolean getters treat only the exact string "0" as off, so a missing, null or
 * empty value counts as on. The box, introduction, welcome and MV getters first return off when
 * IsChineseInternational is true for the shared BasicEntry, without reading the store. The
 * welcome, YouTube and MV getters return raw strings instead of booleans.
 */
using Talmenix.Uno;

namespace Talmenix.Product
{
    public class SharedPreferences
    {
        //开屏广告
        public static bool GetBannerState()
        {
            string status = LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("banner");
            // Any value except "0", including null, yields true; the same rule holds in each
            // boolean getter below.
            if (status == "0")
                return false;
            else
                return true;
        }
        
        //启动按钮
        public static bool GetStartupState()
        {
            string status = LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("startup_state");
            if (status == "0")
                return false;
            else
                return true;
        }
        
        //退出按钮
        public static bool GetShutdownState()
        {
            string status =  LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("shutdown_state");
            if (status == "0")
                return false;
            else
                return true;
        }
        
        //插屏广告
        public static bool GetInfixState()
        {
            string status = LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("infix_state");
            if (status == "0")
                return false;
            else
                return true;
        }

        //游戏推荐
        public static bool GetGameReState()
        {
            string status = LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("game_re_state");
            if (status == "0")
                return false;
            else
                return true;
        }
        
        //更多app
        public static bool GetPushState()
        {
            string status = LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("push_state");
            if (status == "0")
                return false;
            else
                return true;
        }

        //宝箱
        public static bool GetBoxState()
        {
            // The IsChineseInternational check comes first, so in that case the stored box_state
            // is never read.
            if (BasicEntryInternalExt.IsChineseInternational(LazyEasyAccess<BasicEntry>.Ins))
                return false;
            string status = LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("box_state");
                if (status == "0")
                    return false;
                else
                    return true;
        }

        //应用介绍
        public static bool GetIntroductionState()
        {
            if (BasicEntryInternalExt.IsChineseInternational(LazyEasyAccess<BasicEntry>.Ins))
                return false;
            string status =  LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("introduction_state");
                if (status == "0")
                    return false;
                else
                    return true;
        }

        //视频广告
        public static bool GetNaturalState()
        {
            string status =  LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("natural_state");
            if (status == "0")
                return false;
            else
                return true;
        }

        //欢迎页
        public static string GetWelcomReState()
        {
            if (BasicEntryInternalExt.IsChineseInternational(LazyEasyAccess<BasicEntry>.Ins))
                return "0";
            string status =  LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("welcome_re_state");
            // On iOS with any language other than "zh" the stored value is discarded and "2" is
            // returned; for example language "en" on iOS gives "2" even when welcome_re_state is
            // "0".
            if (LazyEasyAccess<BasicEntry>.Ins.IsIOSPlatform() && BasicEntryInternalExt.GetLanguage(LazyEasyAccess<BasicEntry>.Ins) != "zh")
                return "2";
            else
                return status;
        }

        //youtube
        public static string GetYoutubeState()
        {
             // Returns whatever GetStringForKey gives, with no default applied, so callers must
             // handle any value.
             return LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("youtube_state");
        }//mv开关
        public static string GetMVState()
        {
            if (BasicEntryInternalExt.IsChineseInternational(LazyEasyAccess<BasicEntry>.Ins))
                return "0";
            return LazyEasyAccess<NativeEntry>.Ins.GetStringForKey("mv_state");
            }
    }
}
