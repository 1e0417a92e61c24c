/*
 * Lists the makeup colors, followed by MAX with value 7, the count of colors, and the phases of
 * the makeup play.
 */
namespace Talmenix.Alvedex.HappyStreet.Fireworks
{
    /// <summary>
    /// 化妆的颜色
    /// </summary>
    public enum MakeupColorType
    {
        红色,
        黄色,
        蓝色,
        绿色,
        紫色,
        黑色,
        灰色,

        MAX
    }
    public enum BigDevilMakeUpState
    {
        LeadTip,
        Start,
        Play,
        End,
    }


}
