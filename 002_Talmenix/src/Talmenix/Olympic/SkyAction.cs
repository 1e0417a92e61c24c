/*
 * Holds the animation state names for sky and trampoline motions as constants; each is matched as
 * exact text.
 */
namespace Talmenix.Olympic
{
	struct SkyAction
	{
		/// <summary>上升动作</summary>
		public const string shangshen = "上升动作";
		/// <summary>置空的动作</summary>
		public const string zhikong = "置空的动作";
		/// <summary>下落的动作</summary>
		public const string xialuo = "下落的动作";
		/// <summary>落地起跳</summary>
		public const string luodiqitiao = "落地起跳";
		/// <summary>飞被炸</summary>
		public const string zhadan = "飞被炸";
		/// <summary>飘的动作</summary>
		public const string piao = "飘";
		/// <summary>反弹的动作</summary>
		public const string fantan = "落地反弹";
		public const string yun = "晕";
		public const string zhanqi = "站起";
		/// <summary>白云弹起</summary>
		public const string cloud = "白云弹起";
		public const string yugang = "鱼缸";
		/// <summary>
		/// The text includes a space and a trailing 0, and both are part of the match.
		/// </summary>
		public const string ninmeng = "柠檬 0";

		/// <summary>开心</summary>
		public const string kaixin = "开心";
	}
}
