using UnityEngine;

namespace Talmenix.Product
{
    /// <summary>
    /// The Android side of the toast. The native toast is the device's; this machine has none, so the text goes to
    /// the log.
    /// </summary>
    public static class BabyAndroidExpand
    {
        public static void MakeText(string message, int duration)
        {
            Debug.Log("toast: " + message);
        }
    }
}
