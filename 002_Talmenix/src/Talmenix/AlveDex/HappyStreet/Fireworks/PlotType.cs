namespace Talmenix.Alvedex.HappyStreet.Fireworks
{
    /// <summary>
    /// 剧情类型
    /// </summary>
    public enum PlotType
    {

        DropToStage,
        DistributionScroll,//分发卷轴

        /// <summary>
        /// Max equals the plot count, which is 2.
        /// </summary>
        Max,
    }

}
