/*
 * Two button kinds, 返回 (0, the default) and 确定 (1).
 */
namespace Talmenix.Alvedex.FruitSalad
{
    public enum ButtonType
    {
        返回,
        确定
    }
}
