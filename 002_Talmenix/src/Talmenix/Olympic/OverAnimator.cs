/*
 * Holds a single landing animation name as a constant.
 */
namespace Talmenix.Olympic
{
    struct OverAnimator
    {
        public const string over = "落地动作";
    }
}
