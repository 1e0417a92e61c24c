/*
 * Four object kinds valued 0–3; an unset value is 医用盘.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum OtherObjectType
    {
        医用盘,
        输液架子,
        印章_模型,
        假输液架子
    }
}
