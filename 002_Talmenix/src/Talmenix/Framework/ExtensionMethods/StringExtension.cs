/*
 * String helpers: parse a string into an enum with a fallback, insert a separator between
 * characters, and replace a span given by index and length.
 */
using UnityEngine;
using System;

namespace Talmenix.Framework.ExtensionMethods
{
    /// <summary>
    /// Stringの拡張メソッド:StringExtension
    /// </summary>
    public static class StringExtension
    {
        #region 静的メソッド:Method of static

        /// <summary>
        /// 文字列を指定した列挙体に変換します
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this string value, T defaultValue = default(T))
        {
            if (value == null)
            {
                return defaultValue;
            }

            // Only an exact, case-sensitive name match reaches Enum.Parse. Numeric strings and
            // other casings return defaultValue instead of parsing or throwing. A non-enum T makes
            // Enum.GetNames throw.
            bool isEnumLabel = false;
            foreach (var s in Enum.GetNames(typeof(T)))
            {
                if (value == s)
                {
                    isEnumLabel = true;
                    break;
                }
            }

            if (!isEnumLabel)
            {
                return defaultValue;
            }

            var tempEnum = (T)Enum.Parse(typeof(T), value);
            if (tempEnum == null)
            {
                return defaultValue;
            }
            return tempEnum;
        }

        /// <summary>
        /// 指定した文字を分割する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string AddSplit(this string value, char separator = ' ')
        {
            if (value == null)
            {
                return null;
            }

            // Adds the separator after each character except the last, and skips characters next
            // to an existing separator. "abc" becomes "a b c"; "ab c" also becomes "a b c".
            string tempString = string.Empty;
            for (int i = 0; i < value.Length; i++)
            {
                tempString += value[i];
                if (value[i] == separator || (i != 0 && value[i - 1] == separator ||
                    i != value.Length - 1 && value[i + 1] == separator))
                {
                    continue;
                }
                if (i != value.Length - 1)
                {
                    tempString += separator;
                }
            }
            return tempString;
        }

        /// <summary>
        /// Example: "abcdef".Replace(1, 2, "X") keeps "a", drops "bc" and yields "aXdef".
        /// Out-of-range arguments throw from Substring.
        /// </summary>
        public static string Replace(this string value, int startIndex, int length, string replacement)
        {
            return value.Substring(0, startIndex) + replacement + value.Substring(startIndex + length);
        }

        #endregion
    }
}
