/*
 * Holds animation names for the two flight states and for the entry animation of inspire mode.
 */
namespace Talmenix.Olympic
{
    struct InspireAction
    {
        /// <summary>飞行1动作</summary>
        public const string feixing1 = "飞行状态1";
        /// <summary>飞行2动作</summary>
        public const string feixing2 = "飞行状态2";

        /// <summary>激励模式出场的动画</summary>
        public const string zhuanxialuo = "转下落";
    }
}
