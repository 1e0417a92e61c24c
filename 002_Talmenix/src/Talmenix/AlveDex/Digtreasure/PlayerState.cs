/*
 * Eight player states valued 0–7 in order; a new or default state is 待机.
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum PlayerState
    {
        待机,
        移动,
        使用道具,
        遇到干扰物,
        开宝箱,
        表现中,
        使用机械手中,
        使用机械手待机中
    }
}
