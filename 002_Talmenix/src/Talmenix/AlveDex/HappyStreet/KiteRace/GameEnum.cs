/*
 * Holds the kite race enums: assembly parts with MAX as their count, candy kinds and colors, candy
 * and find game phases, and drag and reminder states.
 */
namespace Talmenix.Alvedex.HappyStreet.KiteRace
{
    /// <summary>
    /// 步骤分类
    /// </summary>
    public enum KiteAssemblyType
    {
        树枝,
        贴纸,
        线,
        胶水,
        MAX,
    }

    public enum CandyType
    {
        糖果,
        棒棒糖,
        拐杖糖,
    }

    public enum CandyColor
    {
        /// <summary>
        /// CandyColor and CandyTrayColor list the same three colors in the same order, so equal
        /// values name the same color in both.
        /// </summary>
        蓝,
        红,
        黄,
    }

    public enum CandyTrayColor
    {
        蓝,
        红,
        黄,
    }

    public enum CandyGameState
    {
        Guide,
        Game,
        End,
    }
    public enum CandyDragType
    {
        Begin,
        End,
    }

    /// <summary>
    /// 查找状态
    /// </summary>
    public enum FindState
    {
        Guide,
        Find,
        Success,
    }

    /// <summary>
    /// 查找个数的状态
    /// </summary>
    public enum FindNumState
    {
        Start,
        Success,
    }

    /// <summary>
    /// 提示方式
    /// </summary>
    public enum RemindState
    {
        isDrag,
        endDrag,
        Remind,
        cancelRemind,
    }
}
