/*
 * Three drag tip kinds valued 0–2; an unset value is 挖西瓜.
 */
namespace Talmenix.Alvedex.FruitSalad
{
    public enum DragAroundTipType
    {
        挖西瓜,
        挖哈密瓜,
        搅拌
    }
}
