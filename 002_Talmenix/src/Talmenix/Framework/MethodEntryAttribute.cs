using System;

namespace Talmenix.Framework
{
    /// <summary>
    /// Marks a static method as an entry of the debug menu, under the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodEntryAttribute : Attribute
    {
        public readonly string name;

        public MethodEntryAttribute(string name)
        {
            this.name = name;
        }
    }
}
