namespace Talmenix.Olympic
{
    /// <summary>
    /// 决定获得哪种奖励枚举
    /// </summary>
    public enum MedalType
    {
        /// <summary>金牌</summary>
        Golden = 2,
        /// <summary>银牌</summary>
        Silver = 1,
        /// <summary>铜牌</summary>
        Bronze = 0,
        /// <summary>没有奖牌</summary>
        None = -1,
    }
}
