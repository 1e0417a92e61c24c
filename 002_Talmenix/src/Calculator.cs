/*
 * Finds the first two-number sum in a message and works out its integer result. It turns the
 * result into a Chinese reading with ToChinese, then builds one audio clip from a fixed leading
 * clip followed by one clip per character.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;

public class Calculator
{
    public static AudioClip Solve(string message)

    {
        return CreateChineseClip(Calc(message));

    }

    public static string Calc(string message)
    {

        // Matches digits, one or more operator signs, an optional 上, 去 or 以, then digits; "3乘以4"
        // matches, "3÷4" does not.
        Match m1 = Regex.Match(message, "[0-9]+\\s*[\\+\\-\\*xX×加减乘]+[上去以]*\\s*[0-9]+");

        // With no match the result is empty, which CreateChineseClip turns into null.
        if (m1.Value == string.Empty) return string.Empty;


        MatchCollection m2 = Regex.Matches(m1.Value, "[0-9]+");

        if (m2.Count < 2) return string.Empty;

        int num1 = int.Parse(m2[0].Value);
        int num2 = int.Parse(m2[1].Value);
        int num3;
        // The operator is taken from the matched sum, with addition first. Anything else
        // multiplies, so "6减2" gives 4.
        if (m1.Value.Contains("加") || m1.Value.Contains("+"))
        {
            num3 = num1 + num2;
        }
        else if (m1.Value.Contains("减") || m1.Value.Contains("-"))
        {
            num3 = num1 - num2;
        }
        else
        {
            num3 = num1 * num2;
        }
        return num3.ToChinese();
    }



    public static AudioClip CreateChineseClip(int value)
    {
        return CreateChineseClip(value.ToChinese());

    }


    public static AudioClip CreateChineseClip(string pronunciation)
    {
        if (pronunciation.Length == 0) return null;


        // One slot more than the reading for the leading clip, so a two-character reading gives
        // three paths.
        string[] files = new string[pronunciation.Length + 1];
        files[0] = "算术/等于";
        for (int i = 1; i < files.Length; i++)
        {
            files[i] = "算术/" + pronunciation[i - 1];
        }

        return AudioUtility.Combine(files);

    }






}
