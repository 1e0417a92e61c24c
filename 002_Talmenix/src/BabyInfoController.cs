using System;
using UnityEngine;

/// <summary>
/// The child's age as the parent gave it; it is kept across runs. 0 means not known.
/// </summary>
public static class BabyInfoController
{
    private const string BABYAGE = "BabyInfo_BabyAge";

    public static int BabyAge
    {
        get { return PlayerPrefs.GetInt(BABYAGE, 0); }
        set
        {
            PlayerPrefs.SetInt(BABYAGE, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The year of birth that the age gives, or 0 while the age is not known.
    /// </summary>
    public static int Birthyear
    {
        get { return BabyAge == 0 ? 0 : DateTime.Now.Year - BabyAge; }
    }
}
