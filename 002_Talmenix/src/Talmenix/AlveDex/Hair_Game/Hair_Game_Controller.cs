using Talmenix.Alvedex;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// 理发游戏: shows where the loaded haircut came from.
    /// </summary>
    public class Hair_Game_Controller : Singleton<Hair_Game_Controller>
    {
        [Header("发型数据提示")]
        public Text hairChangeText;

        public void ShowHairChangeData(string data)
        {
            hairChangeText.text = data;
        }
    }
}
