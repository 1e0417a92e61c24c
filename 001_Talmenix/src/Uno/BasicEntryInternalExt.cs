using Talmenix.Uno.Internal;
using UnityEngine;

namespace Talmenix.Uno
{
    public static class BasicEntryInternalExt
    {
        /// <summary>
        /// The channel of this build; none is set outside a store build.
        /// </summary>
        public static BabyChannel Channel(this BasicEntry entry)
        {
            return BabyChannel.None;
        }

        /// <summary>
        /// True for the international build of the Chinese app; this build is the domestic one.
        /// </summary>
        public static bool IsChineseInternational(this BasicEntry entry)
        {
            return false;
        }

        /// <summary>
        /// The language code of the device: "zh", "zht" for traditional Chinese, else "en".
        /// </summary>
        public static string GetLanguage(this BasicEntry entry)
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    return "zh";
                case SystemLanguage.ChineseTraditional:
                    return "zht";
                default:
                    return "en";
            }
        }
    }
}
