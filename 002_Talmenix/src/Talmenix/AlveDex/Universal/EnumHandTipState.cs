/*
 * Tracks a hint hand's cycle, from Free (0, the default) through Tipping and WaitTip to TipEnd.
 */
using UnityEngine;

namespace Talmenix.Alvedex.Universal
{
    public enum  EnumHandTipState
    {
        Free = 0,
        Tipping = 1,//执行手的动画
        WaitTip=2,//继续提示等待提示
        TipEnd=3,
    }
}
