/*
 * Three fruit colors plus 空, which is 0 and so the default.
 */
namespace Talmenix.Alvedex.FruitSalad
{
    public enum FruitColor
    {
        空,
        黄色,
        红色,
        橙色
    }
}
