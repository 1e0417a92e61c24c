/*
 * Both values are explicit, 0 and 30, so reordering members keeps each number.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum Layer
    {
        Default = 0,
        道具 = 30
    }
}
