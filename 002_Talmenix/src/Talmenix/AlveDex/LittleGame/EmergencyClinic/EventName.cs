/*
 * Thirteen event counters valued 0–12 by order; default is 开场进入数, and insertion shifts later
 * values.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum EventName
    {
        开场进入数,
        病人治疗进入数,
        刺伤进入数,
        镊子完成数,
        消毒水完成数,
        刺伤治疗完成数,
        结石进入数,
        消除结石完成数,
        输液完成数,
        结石治疗完成数,
        治疗完成数,
        大激励出现的次数,
        病例点击的次数
    }
}
