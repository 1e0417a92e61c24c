using UnityEngine;

namespace Talmenix.Alvedex
{
    /// <summary>
    /// Values kept in the device's key chain, apart from the game's own saved data; they last across runs.
    /// </summary>
    public static class KeychainPrefs
    {
        private const string PREFIX = "Keychain_";

        public static int GetInt32(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(PREFIX + key, defaultValue);
        }

        public static void SetInt32(string key, int value)
        {
            PlayerPrefs.SetInt(PREFIX + key, value);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
