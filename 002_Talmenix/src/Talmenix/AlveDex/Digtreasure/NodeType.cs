/*
 * Five block kinds valued 0–4; stored integers change meaning if these members are reordered.
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum NodeType
    {
        宝箱,
        水泥方块,
        泥土方块,
        空白方块,
        石头方块
    }
}
