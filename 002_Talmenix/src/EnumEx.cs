/*
 * Maps a string back to a member of type T by reflection, checking each public field's
 * DescriptionAttribute text when the field has one and its field name otherwise.
 */
using System.ComponentModel;
using System.Reflection;

public static class EnumEx
{
    /// <summary>
    /// 取迭倡诠刑
    /// </summary>
    public static DescriptionAttribute[] GetDescriptAttr(this FieldInfo fieldInfo)
    {
        // A null fieldInfo yields null, not an empty array, so callers check both cases.
        if (fieldInfo != null)
        {
            return (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
        }
        return null;
    }


    /// <summary>
    /// 嵌トヅぶ慘疚鈔倡シ
    /// </summary>
    public static T GetEnumName<T>(string description)
    {
        var ty = typeof(T);

        foreach (FieldInfo value in ty.GetFields())
        {
            DescriptionAttribute[] descriptAttrs = value.GetDescriptAttr();
            // A field with a Description is matched only by that text and never by its name. For
            // Red marked [Description("crimson")], "crimson" returns Red and "Red" matches
            // nothing. The string comparison is ordinal and case-sensitive.
            if (descriptAttrs != null && descriptAttrs.Length > 0)
            {
                if (descriptAttrs[0].Description == description)
                {
                    return (T)value.GetValue(null);
                }
            }
            else
            {
                if (value.Name == description)
                {
                    return (T)value.GetValue(null);
                }
            }
        }

        // No match gives default(T), which for an enum is the value 0 whether or not any member
        // has that value.
        return default(T);
    }
}
