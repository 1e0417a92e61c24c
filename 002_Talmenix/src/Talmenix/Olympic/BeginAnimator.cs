/*
 * beginAnimator and bc_beginAnimator hold the same string, but the two welcome strings differ.
 */
namespace Talmenix.Olympic
{
    struct BeginAnimator
    {
		public const string beginAnimator = "入场动画";
		public const string welcome = "开始动画";

        public const string bc_beginAnimator = "入场动画";
        public const string bc_welcome = "开场动画";
    }

}
