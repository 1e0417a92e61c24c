/*
 * Ten target items plus 空 at value 10; an unset value is 小汽车.
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum TargetStuff
    {
        小汽车,
        手表,
        棒棒糖,
        熊,
        机器人,
        兔子,
        猴子,
        书包,
        蛋糕,
        金币,
        空
    }
}
