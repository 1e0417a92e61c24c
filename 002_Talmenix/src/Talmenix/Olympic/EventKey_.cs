/*
 * Holds effect and event keys as string constants, grouped in two structs that have no instance
 * data. Neither struct has an access modifier, so both are internal to the assembly. Any
 * comparison sees only the text value, not the field name, so the text is what must agree with the
 * other side. Some EffectKey texts repeat strings used elsewhere, such as 炸弹 in ParametersName.
 */
namespace Talmenix.Olympic
{
    /// <summary>特效的key</summary>
    struct EffectKey
    {
        /// <summary>变大</summary>
        public const string bc_bianda = "变大";
        /// <summary>变小</summary>
        public const string bc_bianxiao = "变小";

        /// <summary>线框变大</summary>
        public const string xx_bianda = "线框变大";

        /// <summary>奇奇变大</summary>
        public const string qiqi_bianda = "奇奇变大";
        /// <summary>奇奇缩小</summary>
        public const string qiqi_bianxiao = "奇奇变小";

        /// <summary>炸弹</summary>
        public const string qq_zhadan = "炸弹";
        /// <summary>加速</summary>
        public const string qq_jiasu = "加速";

        /// <summary>飞向滑动条</summary>
        public const string feixiangui = "飞到滑动条";

        /// <summary>气泡流动</summary>
        public const string paopaoliudong = "UI流动气泡";

        /// <summary>闪动</summary>
        public const string shandong = "闪动";

        /// <summary>激励特效</summary>
        public const string qq_jili = "激励特效";
        /// <summary>激励加速特效</summary>
        public const string qq_jilijiasu = "激励加速";
        /// <summary>激励气泡</summary>
        public const string qq_jilipaopao = "激励气泡";

        /// <summary>转场特效</summary>
        public const string qq_zhuanchuang = "过场特效";

        /// <summary>激励转场</summary>
        public const string jili_zhuangChang = "激励转场";
    }

    /// <summary>事件的key</summary>
    struct EventKey
    {
        /// <summary>
        /// All 23 keys in this struct hold distinct text, so each value identifies one event.
        /// </summary>
        public const string specialBall = "特殊气泡";
        public const string blockBall = "阻碍气泡";
        public const string gameOver = "游戏结束";
        public const string guild = "蹦床引导";
        public const string endGuild = "结束引导";
        public const string cloud = "缓冲云";
        public const string medalShow = "奖牌展示";
        public const string spawn = "生成物体";
        public const string inspire = "无限云朵";
        /// <summary>
        /// Differs from StringKey.Inspire, which holds the plain text Inspire.
        /// </summary>
        public const string InspireTime = "激励模式";
        public const string score = "分数";
        public const string sllider = "能量球";
        public const string gesture = "手势指导";
        public const string over = "结束";
        public const string medal = "奖牌";
        /// <summary>
        /// Has the same text as ObjectName.paopaoUI, so the two keys cannot be told apart by value.
        /// </summary>
        public const string flyToUi = "飞向UI";
        public const string hideqiqi = "隐藏奇奇";
        public const string medals = "关卡UI";
        public const string show_UI = "能量为0";
        public const string medalFinsh = "大关卡结束";
        public const string inspireOver = "气泡消失";
        public const string hide = "能量球隐藏";
        public const string defaultBall = "设置气泡个数为零";
    }

}
