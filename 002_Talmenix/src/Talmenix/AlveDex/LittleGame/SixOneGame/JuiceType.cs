/*
 * Six juices; each value is its name's number minus one, so 果汁4 is 3.
 */
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public enum JuiceType
    {
        果汁1,
        果汁2,
        果汁3,
        果汁4,
        果汁5,
        果汁6
    }
}
