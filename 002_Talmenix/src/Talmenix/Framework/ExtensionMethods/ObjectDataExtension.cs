/*
 * Gives any UnityEngine.Object a bag of values keyed by string, held in a ConditionalWeakTable,
 * which does not keep the object alive and lets its bag go with it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Talmenix.Framework.ExtensionMethods
{
    /// <summary>
    /// Named values kept with an object while it lives.
    /// </summary>
    public static class ObjectDataExtension
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, object>> _data = new ConditionalWeakTable<object, Dictionary<string, object>>();

        public static void SetData(this UnityEngine.Object target, string key, object value)
        {
            _data.GetOrCreateValue(target)[key] = value;
        }

        internal static object GetData(this UnityEngine.Object target, string key)
        {
            object value;
            // A key that was never set reads as null, the same as a key set to null.
            return _data.GetOrCreateValue(target).TryGetValue(key, out value) ? value : null;
        }
    }
}
