/*
 * Maps each music entry to an asset path stored in its Description attribute.
 */
using System.ComponentModel;

namespace Talmenix.AlveDex.LittleGame
{
    public enum MusiceType
    {
        /// <summary>
        /// Assets/Sounds/急诊室/BGM/BGM00
        /// </summary>
        [Description("Assets/Sounds/急诊室/BGM/BGM00")]
        背景音乐0,
    }
}
