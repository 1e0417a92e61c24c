/*
 * Game flow states; Serializable lets Unity store a field of this type.
 */
using System;

namespace Talmenix.Olympic
{
    /// <summary>
    /// 游戏状态枚举
    /// </summary>
    [Serializable]
    public enum StateEnum
    {
        TheOpenAnimation,
        IncentiveInterface,
        Pause,
        RunGameState,
        GameOver,
    }
}
