using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// The values the native side keeps for the app (remote switches); they are the device's shared preferences,
    /// which PlayerPrefs also writes to.
    /// </summary>
    public class NativeEntry
    {
        public string GetStringForKey(string key)
        {
            return PlayerPrefs.GetString(key, null);
        }
    }
}
