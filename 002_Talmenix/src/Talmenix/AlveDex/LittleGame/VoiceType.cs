/*
 * Ties 56 voice lines to asset paths through DescriptionAttribute, with each member named by its
 * own text. Each member points at Assets/Sounds/急诊室/人声/vYX17 plus a three-digit number. Unlike
 * SoundType, the path does not repeat the member name, so the attribute, read by reflection, is
 * the only link from a value to its asset. The numbers run 001–056 in declaration order, so each
 * path number is the member's integer value plus one.
 */
using System.ComponentModel;

namespace Talmenix.AlveDex.LittleGame
{
    /// <summary>
    /// Inserting a member mid-list shifts every later value and breaks the value-plus-one match
    /// with the path numbers; adding at the end keeps both.
    /// </summary>
    public enum VoiceType
    {
        [Description("Assets/Sounds/急诊室/人声/vYX17001")]
        欢迎来到急诊室急诊室的病人好多啊小医生快和奇奇去帮忙吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17002")]
        美美老师生病了快帮她看看吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17003")]
        闹闹生病了快帮她看看,
        [Description("Assets/Sounds/急诊室/人声/vYX17004")]
        朵朵生病了快帮她看看吧,
        /// <summary>
        /// Several names here match IllnessType members, but their values differ: 过敏 is 1 in
        /// IllnessType and 6 here, so an integer cast would pair the wrong entries, while
        /// converting by name keeps them aligned.
        /// </summary>
        [Description("Assets/Sounds/急诊室/人声/vYX17005")]
        手臂烫伤,
        [Description("Assets/Sounds/急诊室/人声/vYX17006")]
        植物刺伤,
        /// <summary>
        /// Worked example: 过敏 is the seventh member, value 6, and its path ends in vYX17007.
        /// </summary>
        [Description("Assets/Sounds/急诊室/人声/vYX17007")]
        过敏,
        [Description("Assets/Sounds/急诊室/人声/vYX17008")]
        缺氧,
        [Description("Assets/Sounds/急诊室/人声/vYX17009")]
        结石,
        [Description("Assets/Sounds/急诊室/人声/vYX17010")]
        心脏病,
        [Description("Assets/Sounds/急诊室/人声/vYX17011")]
        小伤口,
        [Description("Assets/Sounds/急诊室/人声/vYX17012")]
        红眼病,
        [Description("Assets/Sounds/急诊室/人声/vYX17013")]
        发烧,
        [Description("Assets/Sounds/急诊室/人声/vYX17014")]
        病人恢复健康啦,
        [Description("Assets/Sounds/急诊室/人声/vYX17015")]
        你真棒所有病人都恢复健康了,
        [Description("Assets/Sounds/急诊室/人声/vYX17016")]
        好多病人啊选择病人开始治疗吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17017")]
        选择病人开始治疗吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17018")]
        朵朵生病了选择道具治疗病人吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17019")]
        选择道具治疗病人吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17020")]
        快用道具治疗病人吧,
        /// <summary>
        /// 听诊器 here is 20, while EmergencyClinic's PropType.听诊器 is 15, so matching prop to voice
        /// works by name, not by number.
        /// </summary>
        [Description("Assets/Sounds/急诊室/人声/vYX17021")]
        听诊器,
        [Description("Assets/Sounds/急诊室/人声/vYX17022")]
        体温计,
        [Description("Assets/Sounds/急诊室/人声/vYX17023")]
        冷冻喷雾,
        [Description("Assets/Sounds/急诊室/人声/vYX17024")]
        抽纸,
        [Description("Assets/Sounds/急诊室/人声/vYX17025")]
        水杯,
        [Description("Assets/Sounds/急诊室/人声/vYX17026")]
        烫伤药膏,
        [Description("Assets/Sounds/急诊室/人声/vYX17027")]
        药瓶,
        [Description("Assets/Sounds/急诊室/人声/vYX17028")]
        冰袋,
        [Description("Assets/Sounds/急诊室/人声/vYX17029")]
        心脏电击器,
        [Description("Assets/Sounds/急诊室/人声/vYX17030")]
        氧气罩,
        [Description("Assets/Sounds/急诊室/人声/vYX17031")]
        创口贴,
        [Description("Assets/Sounds/急诊室/人声/vYX17032")]
        镊子,
        [Description("Assets/Sounds/急诊室/人声/vYX17033")]
        针筒,
        [Description("Assets/Sounds/急诊室/人声/vYX17034")]
        扫描仪,
        [Description("Assets/Sounds/急诊室/人声/vYX17035")]
        消毒喷雾,
        [Description("Assets/Sounds/急诊室/人声/vYX17036")]
        输液,
        [Description("Assets/Sounds/急诊室/人声/vYX17037")]
        眼药水,
        [Description("Assets/Sounds/急诊室/人声/vYX17038")]
        体温计没发烧,
        [Description("Assets/Sounds/急诊室/人声/vYX17039")]
        体温计发烧,
        [Description("Assets/Sounds/急诊室/人声/vYX17040")]
        过敏药膏,
        [Description("Assets/Sounds/急诊室/人声/vYX17041")]
        病人需要这些东西,
        [Description("Assets/Sounds/急诊室/人声/vYX17042")]
        拖动血管恢复心脏跳动吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17043")]
        朵朵手臂受伤了快帮它处理一下,
        [Description("Assets/Sounds/急诊室/人声/vYX17044")]
        朵朵手背烫伤了小医生快帮忙处理一下,
        [Description("Assets/Sounds/急诊室/人声/vYX17045")]
        朵朵被刺扎伤了小医生快帮帮忙,
        [Description("Assets/Sounds/急诊室/人声/vYX17046")]
        美美老师发烧了快来帮帮她,
        [Description("Assets/Sounds/急诊室/人声/vYX17047")]
        美美老师手上过敏了小医生快来治疗吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17048")]
        美美老师眼睛红红的小医生快来治疗吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17049")]
        闹闹肚子好痛小医生快来帮帮忙,
        [Description("Assets/Sounds/急诊室/人声/vYX17050")]
        闹闹心脏不舒服小医生快来治疗吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17051")]
        闹闹好难受小医生快来治疗他吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17052")]
        点击病例开始治疗吧,
        [Description("Assets/Sounds/急诊室/人声/vYX17053")]
        谢谢朵朵,
        [Description("Assets/Sounds/急诊室/人声/vYX17054")]
        谢谢闹闹,
        [Description("Assets/Sounds/急诊室/人声/vYX17055")]
        谢谢美美老师,
        /// <summary>
        /// This is the last member, value 55, with path vYX17056; a line added after it would take
        /// 56.
        /// </summary>
        [Description("Assets/Sounds/急诊室/人声/vYX17056")]
        打开病例看看哪个工具可以治疗
    }
}
