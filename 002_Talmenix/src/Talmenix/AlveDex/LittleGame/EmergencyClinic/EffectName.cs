/*
 * Names 35 effects valued 0–34 in declaration order, with no explicit numbers. Adding at the end
 * keeps the existing values, while inserting shifts every later one. An unset EffectName is 发烧红晕.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public enum EffectName
    {
        发烧红晕,
        红眼病,
        眼药水溅,
        皮炎平,
        药水溅,
        药瓶水,
        拔刺,
        桥接成功,
        冰袋雾气,
        病人恢复,
        病人恢复老鼠,
        病人恢复美美老师,
        病人恢复兔子,
        听诊器无,
        听诊器有,
        听诊器波,
        过敏药膏,
        引导提示听诊器,
        引导提示输液,
        细菌圈植物刺伤,
        完成治疗,
        完成治疗老鼠,
        电击反馈,
        阶段治疗完成兔子烫伤,
        阶段治疗完成美美老师过敏,
        位置引导,
        扫描仪开机,
        引导提示电击器,
        打钩特效,
        相框飘落,
        阶段治疗完成美美老师红眼病,
        目标道具引导,
        病例ui引导,
        病例点击特效,
        扫描仪关机
    }
}
