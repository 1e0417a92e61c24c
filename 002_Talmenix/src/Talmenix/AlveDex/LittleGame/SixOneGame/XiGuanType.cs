/*
 * Five straws; each value is its name's number minus one, so 吸管3 is 2.
 */
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public enum XiGuanType
    {
        吸管1,
        吸管2,
        吸管3,
        吸管4,
        吸管5
    }
}
