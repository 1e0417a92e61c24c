using System;
using System.Globalization;
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// 农历: the lunar year, month and day of a date, read off .NET's ChineseLunisolarCalendar. A leap month counts
    /// as the month it repeats.
    /// </summary>
    public class ChineseLunisolar : MonoBehaviour
    {
        private static readonly ChineseLunisolarCalendar _calendar = new ChineseLunisolarCalendar();

        public string GetYear { get; private set; }
        public string GetMonth { get; private set; }
        public string GetDay { get; private set; }

        public void GetLunarCalendar(DateTime date)
        {
            int year = _calendar.GetYear(date);
            int month = _calendar.GetMonth(date);
            int leapMonth = _calendar.GetLeapMonth(year);
            if (leapMonth > 0 && month >= leapMonth)
                month--;
            GetYear = year.ToString();
            GetMonth = month.ToString();
            GetDay = _calendar.GetDayOfMonth(date).ToString();
        }
    }
}
