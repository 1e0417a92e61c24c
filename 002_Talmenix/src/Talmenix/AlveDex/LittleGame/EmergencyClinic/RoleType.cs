/*
 * Three roles valued 0–2; an unset value is 兔子.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum RoleType
    {
        兔子,
        老鼠,
        美美老师
    }
}
