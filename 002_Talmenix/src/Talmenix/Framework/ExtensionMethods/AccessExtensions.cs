/*
 * Finds a static method of the given type, public or not, by its name and argument count, and
 * calls it through reflection. If the method throws, the exception it threw is rethrown instead of
 * the reflection wrapper, and Invoke<T> only casts the result.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Talmenix.Framework.ExtensionMethods
{
    /// <summary>
    /// Calls a static method of a type by its name, whatever its access, with the arguments given.
    /// </summary>
    public static class AccessExtensions
    {
        public static T Invoke<T>(Type type, string methodName, object[] args)
        {
            return (T)Invoke(type, methodName, args);
        }

        public static object Invoke(Type type, string methodName, object[] args)
        {
            // Overloads are told apart by parameter count alone, and GetMethods returns methods in
            // no fixed order, so with two overloads of the same length either one may be called.
            var method = type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new MissingMethodException(type.FullName, methodName);
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
