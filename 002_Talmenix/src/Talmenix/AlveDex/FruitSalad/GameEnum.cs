/*
 * Declares shared value types for the fruit salad game: a position-and-rotation pair, the ordered
 * salad-making steps, Qiqi's animation states and two screen ratios.
 */
namespace Talmenix.Alvedex.FruitSalad {
    public struct TransformData {
        /// <summary>
        /// Rotation is stored as a Vector3, not as a Quaternion.
        /// </summary>
        public UnityEngine.Vector3 Position;
        public UnityEngine.Vector3 Rotation;
    }

    /// <summary>
    /// 游戏制作沙拉的步骤
    /// </summary>
    public enum GameState {
        空,
        选择水果,
        加工,
        搅拌,
        喂食,
        装扮,
    }

    public enum QiqiAnimationState {
        走路,
        打开冰箱,
        端,
        端走,
        等待放下,
        放下,
        吃待机,
        准备吃,
        取消吃,
        吃,
        吃3,
        吃4,
        吃完,
        站立,
        说话,
    }

    /// <summary>
    /// 屏幕类型
    /// </summary>
    public enum ScreenType {
        Screen4X3,
        Screen16X9,
    }
}
