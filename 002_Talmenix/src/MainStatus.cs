/*
 * Main-scene status values, each pinned to an explicit number from 0 to 28 so stored or compared
 * integers stay tied to the same status.
 */
using UnityEngine;
using System.ComponentModel;

public enum MainStatus
{
    none = 0,

    /// <summary>
    /// Each Description attribute stores a Chinese label that can be read at runtime through
    /// System.ComponentModel reflection.
    /// </summary>
    [Description("考考你")]
    speech = 1,     // 考考你

    [Description("打电话")]
    telephoning = 2,       // 打电话

    [Description("看电视")]
    television = 3,        // 看电视

    [Description("互动道具")]
    prop = 4,              // 互动道具

    [Description("加载其他场景")]
    loading = 5,          // 加载其他场景

    [Description("换装")]
    suit = 6,

    /// <summary>
    /// app, game and learning, like none, carry no Description attribute, unlike the other members.
    /// </summary>
    app = 7,

    game = 8,

    [Description("家长中心")]
    parentsSystem =9  ,  //家长中心

    [Description("转盘抽奖")]
    turntable=10,   //转盘抽奖

	[Description("打招呼")]
    welcome =11 ,         //打招呼

    [Description("宠物交互")]
    playWithPet=12,  //宠物交互

    [Description("点击奇奇")]
    playIdle=13 ,      //点击奇奇 



    [Description("异步任务处理")]
    task =14,       //异步任务处理



    [Description("推送界面")]
    push=15,  //推送界面
    [Description("红包")]
    redPacket=16,  //红包

    learning=17,

    [Description("快速入口二级")]
    secondaryEntry=18, //快速入口二级
    [Description("信封")]
    mail=19, //信封

    [Description("日常推送二级")]
    ClockUI=20, //日常推送二级

    [Description("快速入口引导")]
    introduceEntry=21, //快速入口引导

    [Description("机器人推送")]
    pushRobot=22, //机器人推送

    [Description("卷轴推送")]
    pushScroll=23, //卷轴推送

    [Description("任务解锁二级UI")]
    unLockUI=24, //任务解锁二级UI

    [Description("奇奇新随机互动")]
    rangeInteraction=25, //奇奇新随机互动

    [Description("奇奇写心愿")]
    wishAnimator=26, //奇奇写心愿


    [Description("心愿二级UI")]
    wishUI=27, //心愿二级UI

    /// <summary>
    /// newContentGuide is last at 28; a new member needs its own explicit number.
    /// </summary>
    [Description("新内容上新引导")]
    newContentGuide=28, //新内容上新引导
}
