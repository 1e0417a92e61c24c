using System.IO;
using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// The Android side of the platform layer: the app's files folder, the shared storage folder and the key chain;
    /// the key chain lives in the saved prefs, so it lasts across runs.
    /// </summary>
    public static class BabyAndroid
    {
        private const string KEYCHAIN = "Keychain_";

        public static string GetSDCardTalmenixPath()
        {
            return Path.Combine(Application.persistentDataPath, "sdcard", "Talmenix");
        }

        public static bool IsExistInFilesDir(string fileName)
        {
            return File.Exists(Path.Combine(Application.persistentDataPath, fileName));
        }

        public static byte[] ReadFromFilesDir(string fileName)
        {
            return File.ReadAllBytes(Path.Combine(Application.persistentDataPath, fileName));
        }

        public static void WriteToFilesDir(string fileName, byte[] bytes)
        {
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, fileName), bytes);
        }

        /// <summary>
        /// The older-age native ad; no ad is shown on this machine.
        /// </summary>
        public static void ShowOlderAgeNative()
        {
        }

        public static string GetKeyChain(string key)
        {
            return PlayerPrefs.GetString(KEYCHAIN + key, null);
        }

        public static void SetKeyChain(string key, string value)
        {
            PlayerPrefs.SetString(KEYCHAIN + key, value);
            PlayerPrefs.Save();
        }
    }
}
