/*
 * Holds the gifts game's run states and the choice of how many gifts may be guessed.
 */
using UnityEngine;

namespace Talmenix.Alvedex.Gifts
{
    public enum GameStateEnum
    {
        正常运行       = 0,
        初始化_Init    = 1,
        中断运行       = 2,
        引导状态_Guide = 3,
        引导状态结束   = 4,
        游戏成功       = 5,
        游戏失败       = 6,
    }
    
    /// <summary>
    /// 选择猜测的礼物个数
    /// 1 个
    /// 2 个
    /// 3 个
    /// </summary>
    public enum GiftNumberEnum
    {
        /// <summary>
        /// None is 0, and each other member's value equals the most gifts it allows: 1, 2 or 3.
        /// </summary>
        None                   = 0,
        至少一个礼物           = 1,
        至少一个最多两个礼物   = 2,
        至少一个最多三个礼物   = 3,
    }

}
