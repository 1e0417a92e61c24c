/*
 * Holds animation parameter names as constants. kaixin and triggerHappy hold different text, so
 * they refer to different parameters. zhadan repeats the text of EffectKey.qq_zhadan.
 */
namespace Talmenix.Olympic
{
	struct ParametersName
	{
		/// <summary>对象的动作开始</summary>
		public const string beginAction = "动作开始";
		/// <summary>对象是否上升</summary>
		public const string upOrNo = "是否上升";
		/// <summary>撞墙了</summary>
		public const string hitTheWall = "撞到墙壁";


		/// <summary>炸弹</summary>
		public const string zhadan = "炸弹";

		/// <summary>激励_跳转</summary>
		public const string inspire_luoxia = "激励_跳转";
		/// <summary>阻碍云</summary>
		public const string blockCloud = "阻碍云";

		/// <summary>开心-状态</summary>
		public const string triggerHappy = "开心";

		/// <summary>Happy</summary>
		public const string kaixin = "Happy";
		/// <summary>权值名字</summary>
		public const string priority="priority";
	}
}
