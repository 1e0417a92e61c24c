using System.Collections.Generic;

namespace Talmenix.Alvedex
{
    /// <summary>
    /// Objects held in memory for the scenes that follow, while the game runs.
    /// </summary>
    public static class MemoryPrefs
    {
        private static readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public static void SetObject(string key, object value)
        {
            _objects[key] = value;
        }
    }
}
