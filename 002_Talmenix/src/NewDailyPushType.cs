/*
 * Reduced daily push slots; None is 0, DayGetUpTime 1, and only later members have Descriptions.
 */
using UnityEngine;
using System.ComponentModel;


public enum NewDailyPushType
{
    None = 0,//空
    DayGetUpTime,//起床

    [Description("午餐")]
    LunchTime,//午餐

    [Description("午睡")]
    AfternoonTeaTime,//  午睡

    [Description("晚餐")]
    DinnerTime,

    [Description("洗澡")]
    NightWashTime,

}
