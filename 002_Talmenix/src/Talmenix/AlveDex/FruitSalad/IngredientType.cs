/*
 * Lists the salad add-ins, with 空 fixed at 0 so that a default IngredientType is empty.
 */
namespace Talmenix.Alvedex.FruitSalad
{
    public enum IngredientType
    {
       空 = 0,
        圆球糖, 彩虹糖, 字母糖,
        番茄酱, 沙拉酱, 玉米酱, 
        橙汁, 牛奶, 萝卜汁,
    }
}
