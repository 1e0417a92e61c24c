/*
 * Ratio of 768 to the screen height, computed once by a static initializer: a 1536-pixel screen
 * gives 0.5.
 */
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class SOCommonData : MonoBehaviour
    {
        /// <summary>
        /// 缩放比
        /// </summary>
        public static float ScreenScale = 768f / Screen.height;
    }
}
