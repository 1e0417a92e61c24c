/*
 * Wraps Unity's PlayerPrefs so that every key gets PREFIX before it is read or written: callers
 * pass short names, and the key stored for "Score" is "Stream_Score".
 */
using UnityEngine;

namespace Talmenix.Alvedex
{
    /// <summary>
    /// Values kept in the game's saved data; Save writes them out, so they last across runs.
    /// </summary>
    public static class StreamPrefs
    {
        private const string PREFIX = "Stream_";

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(PREFIX + key);
        }

        public static int GetInt32(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(PREFIX + key, defaultValue);
        }

        public static void SetInt32(string key, int value)
        {
            PlayerPrefs.SetInt(PREFIX + key, value);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            // Bools are stored as ints, 1 or 0. Any nonzero int stored under the same key reads
            // back as true, for example 5 written through SetInt32.
            return PlayerPrefs.GetInt(PREFIX + key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(PREFIX + key, value ? 1 : 0);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(PREFIX + key, defaultValue);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
