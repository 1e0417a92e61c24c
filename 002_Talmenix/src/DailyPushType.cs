/*
 * Daily push time slots; NONE is 0 and later members count up from it, so DayGetUpTime is 3.
 */
using UnityEngine;
using System.ComponentModel;

public enum DailyPushType
{
    NONE = 0,//空
    NightSleepingTime,//睡眠
    DaySleepingTime,//睡眠
    /// <summary>
    /// Only members with a Description attribute carry a Chinese label readable through
    /// System.ComponentModel reflection.
    /// </summary>
    [Description("起床")]
    DayGetUpTime,//起床
    [Description("洗脸刷牙")]
    DayWashTime,//洗脸刷牙

    [Description("早餐")]
    BreakfastTime,//早餐

    [Description("午餐")]
    LunchTime,//午餐
    LunchBreakTime,//午休
    [Description("午睡中")]
    LunchSleepingTime,// 午睡中
    LunchGetUpTime,// 午睡起床
    [Description("午睡")]
    LunchSleepGameTime,// 午睡起床游戏
	
    [Description("下午茶")]
    AfternoonTeaTime,//  下午茶

    [Description("晚餐")]
    DinnerTime,
	
    [Description("洗澡")]
    NightWashTime,

    NightSleepTime,
    RandomTime,


}
