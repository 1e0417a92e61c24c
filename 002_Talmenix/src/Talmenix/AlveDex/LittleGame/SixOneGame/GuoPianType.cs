/*
 * Ten slices; each value is its name's number minus one, so 果片07 is 6.
 */
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public enum GuoPianType
    {
        果片01,
        果片02,
        果片03,
        果片04,
        果片05,
        果片06,
        果片07,
        果片08,
        果片09,
        果片10
    }
}
