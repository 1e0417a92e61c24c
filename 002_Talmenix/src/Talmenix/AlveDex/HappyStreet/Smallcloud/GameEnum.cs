/*
 * Holds the small cloud games' enums: ginger tea steps, frozen states, interference kinds,
 * electrode colors and poles, game kinds, results and screen ratios.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    /// <summary>
    /// 游戏步骤
    /// </summary>
    public enum CookingStep
    {
        切生姜,
        放生姜,
        装生姜,
        倒水,
        添加辅料,
        煮锅开启,
        煮锅搅拌,
        完成,
    }

    /// <summary>
    /// 寒冷的状体
    /// </summary>
    public enum FrozenState
    {
        /// <summary>
        /// Semifrozen comes last at 2, above Froze at 1, so the numbers do not form a
        /// thaw-to-frozen scale.
        /// </summary>
        Thaw,   
        Froze, 
        Semifrozen, 
    }

    public enum InterfereType
    {
        冰封,
        位置重排,
        视线干扰,
        正常
    }
    public enum EleColorType
    {
        blue = 0,
        red = 1,
        yellow = 2,
    }

  public enum electrodeType
    {
        Positive,
        Negative,
    }
    /// <summary>
    /// 游戏的类型
    /// </summary>
    public enum GameType
    {
        煮姜茶,
        连连看,
        拼图,
    }

    public enum Gameresult
    {
        成功,
        失败,
    }

    public enum ScreenType
    {
        /// <summary>
        /// This ScreenType adds Screen2X1 to the fruit salad game's two ratios, and the two enums
        /// are separate types.
        /// </summary>
        Screen4X3,
        Screen16X9,
        Screen2X1,


    }
    
}
