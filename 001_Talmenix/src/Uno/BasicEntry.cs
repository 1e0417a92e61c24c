/*
 * Reads facts about the device from Unity's Screen and Application at call time, so the results
 * follow rotation and resizing. Ins hands out the shared instance kept by LazyEasyAccess.
 */
using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// What the app knows of the device it runs on.
    /// </summary>
    public class BasicEntry
    {
        public static BasicEntry Ins
        {
            get { return LazyEasyAccess<BasicEntry>.Ins; }
        }

        public bool IsPortrait()
        {
            // The test is strictly taller than wide, so a square screen counts as not portrait.
            return Screen.height > Screen.width;
        }

        public bool IsAndroidPlatform()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        public bool IsIOSPlatform()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public bool IsDebugBuild()
        {
            return Debug.isDebugBuild;
        }
    }
}
