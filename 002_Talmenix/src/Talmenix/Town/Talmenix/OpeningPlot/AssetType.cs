namespace Talmenix.Town.Talmenix.OpeningPlot
{
    public enum MoveType
    {
        None = 0,
        Time = 1,
    } 
    public enum PlotStatus
    {
        /// <summary>
        /// The values rise in the order the opening plot plays out.
        /// </summary>
        None = 0,       //初始状态
        StepToMM = 1,   //KiKi走到媒媒身边
        KiKiSpeak = 2  ,  //KiKi讲话
        MMTurnAround = 3, //媒媒旋转
        MMEating = 4,   //媒媒吃东西
        MMChange = 5, //媒媒变化
        Astonish = 6  ,  //媒媒变化惊讶
        CageComeOut = 7,//笼子弹出来
        DevilComeOut = 8,//魔王出来
        KiKiAngry = 9, //KiKi生气
        KiKiBeginRun = 10,//KiKiCG开始运行
        DevilBeginFlee = 11 ,//魔王逃跑
        DevilFlee = 12 ,//魔王逃跑
        KiKiRun = 13,//KiKi追着魔王跑
    }
}
