/*
 * Holds trampoline action names as constants: two directions and three bounce strengths, each
 * matched as exact text.
 */
namespace Talmenix.Olympic
{
    struct BengChuangAction
    {
        /// <summary>向左</summary>
        public const string xiangzuo = "向左";
        /// <summary>向右</summary>
        public const string xiangyou = "向右";
        /// <summary>弹力大</summary>
        public const string da = "弹力大";
        /// <summary>弹力中</summary>
        public const string zhong = "弹力中";
        /// <summary>弹力小</summary>
        public const string xiao = "弹力小";

    }
}
