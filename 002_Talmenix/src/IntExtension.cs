/*
 * Splits the value into four-digit sections for ones, 万 and 亿, reads each one with ReadSection,
 * and joins them from the highest, adding 零 where the spoken number has a gap. ReadSection handles
 * zeros inside a section; ToChinese handles zeros between sections and the leading 一十.
 */
using System.Text;

public static class IntExtension
{
    private static readonly string[] _digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
    private static readonly string[] _units = { "", "十", "百", "千" };
    private static readonly string[] _sectionUnits = { "", "万", "亿" };

    /// <summary>
    /// The number read out in Chinese, one character for each spoken syllable: 10 is 十, 15 is 十五, 105 is 一百零五,
    /// 10010 is 一万零一十, -3 is 负三.
    /// </summary>
    public static string ToChinese(this int value)
    {
        if (value == 0)
            return _digits[0];
        // Widening to long lets int.MinValue be negated without overflow, giving 2147483648.
        long number = value;
        var result = new StringBuilder();
        if (number < 0)
        {
            result.Append("负");
            number = -number;
        }
        // Three sections cover every int: 2147483647 splits into 3647, 4748 and 21.
        var sections = new long[3];
        for (int i = 0; i < sections.Length; i++)
        {
            sections[i] = number % 10000;
            number /= 10000;
        }
        bool started = false;
        bool zeroBetween = false;
        for (int i = sections.Length - 1; i >= 0; i--)
        {
            long section = sections[i];
            if (section == 0)
            {
                if (started)
                    zeroBetween = true;
                continue;
            }
            // 零 joins a section to the one before when a whole section in between was zero or this
            // section has fewer than four digits. For 10010 the sections are 10, 1, 0, which give
            // 一万, then 零, then 一十.
            if (started && (zeroBetween || section < 1000))
                result.Append(_digits[0]);
            result.Append(ReadSection((int)section)).Append(_sectionUnits[i]);
            started = true;
            zeroBetween = false;
        }
        string text = result.ToString();
        // 一十 at the head is read 十: 10 is 十, 12 is 十二, 100000 is 十万.
        if (text.StartsWith("一十"))
            text = text.Substring(1);
        else if (text.StartsWith("负一十"))
            text = "负" + text.Substring(2);
        return text;
    }

    private static string ReadSection(int section)
    {
        var result = new StringBuilder();
        bool zero = false;
        for (int position = 3; position >= 0; position--)
        {
            int digit = section / Pow10(position) % 10;
            if (digit == 0)
            {
                // Zeros before the first digit add nothing, and trailing zeros never reach an
                // append, so 100 reads 一百 and 105 reads 一百零五.
                if (result.Length > 0)
                    zero = true;
                continue;
            }
            if (zero)
                result.Append(_digits[0]);
            zero = false;
            result.Append(_digits[digit]).Append(_units[position]);
        }
        return result.ToString();
    }

    private static int Pow10(int n)
    {
        int result = 1;
        for (int i = 0; i < n; i++)
            result *= 10;
        return result;
    }
}
