/*
 * Nine illnesses plus Null at 9; an unset value is 发烧, not Null.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum IllnessType
    {
        发烧,
        过敏,
        红眼病,
        烫伤,
        小伤口,
        植物刺伤,
        窒息,
        结石,
        心脏病,
        Null
    }
}
