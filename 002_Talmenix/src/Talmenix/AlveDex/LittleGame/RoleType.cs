/*
 * Names the two playable roles, numbered 0 and 1.
 */
namespace Talmenix.AlveDex.LittleGame
{
    public enum RoleType
    {
        奇奇,
        宠物,
    }
}
