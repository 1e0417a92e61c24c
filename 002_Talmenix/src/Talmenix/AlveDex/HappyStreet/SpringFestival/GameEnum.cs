/*
 * Lists five movement directions and a vertical direction whose values, 1 for up and -1 for down,
 * can be cast to int and used as a sign.
 */
namespace Talmenix.Alvedex.HappyStreet.SpringFestival
{
    public enum Direction
    {
        上到下,
        下到上,
        左到右,
        右到左,
        右上到左下,
    }

    public enum DMoveDirection
    {
        上 = 1,
        下 = -1,
    }
}
