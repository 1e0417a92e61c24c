using UnityEngine;

public enum ClockStatus
{
    /// <summary>
    /// none at 0 is the default, meaning no animation is playing.
    /// </summary>
    none,//当前无动画，
    feedback,//睡醒后晃动反馈，
    pushWaitTime,//推送弹出前等待，
    pushing,//在弹出推送状态，
    waitClick,//推送动画播放完成，等待用户点击，
    suit,//穿衣服中
}
