using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// The medals each player has won in each sport, kept in the saved prefs.
    /// </summary>
    public class MedalDataManage
    {
        public static readonly MedalDataManage Instance = new MedalDataManage();

        public int GetSportsMedal(OlypicPlayerType player, EndingMode sport, MedalType medal)
        {
            return PlayerPrefs.GetInt("Medal_" + player + "_" + sport + "_" + medal, 0);
        }
    }
}
