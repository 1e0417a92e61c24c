/*
 * Player kinds with fixed values 0 to 2; QiQi is 0.
 */
namespace Talmenix.Olympic
{
    /// <summary>
    /// 游戏种种玩家种类枚举
    /// </summary>
    public enum OlypicPlayerType
    {
        QiQi = 0,
        CiWei = 1,
        ChangJingLu = 2,
    }

}
