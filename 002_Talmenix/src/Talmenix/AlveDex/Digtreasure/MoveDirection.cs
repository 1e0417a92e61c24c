/*
 * Holds four directions and 停止, valued 0–4; an unset field holds 上, not 停止.
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum MoveDirection
    {
        上,
        下,
        左,
        右,
        停止
    }
}
