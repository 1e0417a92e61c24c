/*
 * Nineteen props valued 0–18. This is a separate type from Digtreasure's PropType, so one only
 * becomes the other through an explicit cast.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum PropType
    {
        氧气罩,
        输液,
        心脏起搏器,
        扫描仪_碎石震荡机,
        扫描仪_胸外心脏挂机,
        冰袋,
        眼药水,
        消毒喷雾,
        创口贴,
        镊子,
        烫伤药膏,
        冷冻干雾,
        药瓶,
        针筒,
        体温计,
        听诊器,
        抽纸,
        水杯,
        过敏药膏
    }
}
