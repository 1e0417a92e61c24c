/*
 * Gathers the happy street games' shared enums, plus one serializable struct and a static holder.
 * staticTest keeps a Color and an int in static fields, so every caller reads and writes the same
 * two values. NpcAni pairs an NpcType with an animation name and an enter flag.
 */
using System;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    public static class staticTest
    {
        public static Color color;
        public static int   i;
    }

    public enum UVAnimaType
    {
        In,
        Out,
    }

    public enum SoundType
    {
        音效,
        人声,
    }

    public enum PlotEndType
    {
        进入互动         = 0,
        促进剧情点击     = 1,
        等待说话         = 2,
        地图飞入         = 3,
        本场景剧情结束   = 4,
        促进本段剧情继续 = 5,
    }

    public enum BroomCleanType
    {
        /// <summary>
        /// NONE is last, at 4, so it is not the default: a zeroed BroomCleanType reads 水渍.
        /// </summary>
        水渍 = 0,
        垃圾 = 1,
        积水 = 2,
        垃圾2 = 3,
        NONE = 4,
    }

    public enum BroomTimeType
    {
        扫除计时   = 0,
        普通计时   = 1,
        抖动提醒计时 = 2,
    }

    public enum BroomCleanTools
    {
        扫把  = 0,
        拖把  = 1,
        抹布  = 2,
        扫把2 = 3,
    }

    public enum NpcBubbleType
    {
        开心    = 0,
        感叹号  = 1,
        生气    = 2,
        问号    = 3,
        省略号  = 4,
        灯泡    = 5,
        烟花泥  = 6,
        火药    = 7,
        药水    = 8,
        卷纸筒  = 9,
        困    = 10,
        愤怒   = 11,
        赞叹   = 12,
        无语   = 13,
        做冰淇淋= 14,
        钓鱼   = 15,
    }

    public enum AssetType
    {
        幸福街,
        /// <summary>
        /// NULL is the second member (value 1), so the default AssetType is 幸福街.
        /// </summary>
        NULL,
        公园舞台,
        老茄子家的院子,
    }

    public enum StoryType
    {
        主街道,
        烟花大赛,
        影子,
        烧烤,
        风筝大赛,
        游园会,
        万圣节,
        冬眠,
        奇妙过大年,
    }


    public enum DayOrNightType
    {
        Day,
        Night,
    }

    /// <summary>
    /// With [Serializable], Unity can serialize NpcAni fields inside components and show them in
    /// the inspector.
    /// </summary>
    [Serializable]
    public struct NpcAni
    {
        public NpcType CurType;
        public string  AniName;
        public bool    IsEnter;
    }

    /// <summary>
    /// 用于表示该角色所有的动画
    /// </summary>
    public enum NpcType
    {
        /// <summary>
        /// NULL is 0, so a default NpcType is NULL, and the characters count up from 1 in the order
        /// listed.
        /// </summary>
        NULL = 0,
        刺猬, 土豆警长, 大魔王, 奇奇, 妙妙,
        居民_兔子, 居民_大笨熊, 居民_小羊, 居民_松鼠,
        棒棒糖三兄弟_1, 棒棒糖三兄弟_2, 棒棒糖三兄弟_3,
        懒猫, 河马, 胖果冻,
        茄子博士, 鸭子, 鹿美美, 胖呦呦,
        薯片巫师, 薯片牛仔, 薯片囚犯,
    }

    public enum PropType
    {
        糖果    = 0,
        鞭炮    = 1,
        报纸    = 2,
        卷轴    = 3,
        盘子    = 4,
        魔法棒  = 5,
        单个鞭炮 = 6,
        玉米    = 7,
        香肠    = 8,
        香油瓶   = 9,
        垃圾    = 10,
        水渍    = 11,
        脏玻璃   = 12,
        白纸    = 13,
        大魔王风筝    = 14 ,
        奇奇风筝      = 15 ,
        大魔王风筝线  = 16 ,
        奇奇风筝线 = 17 ,
        奖杯 = 18 ,
        风筝与奖杯 = 19 ,
        气球 = 20 ,
        游园会_彩蛋气球=21 ,
        橙色鱼咬 = 22 ,
        冰淇淋 = 23 ,
        鼻涕泡 = 24 ,

    }

    public enum RemindState
    {
        noOperation,
        Operation,
        Remind,
    }

    public enum EggplantHomeyardType
    {
        老茄子院子,
        老茄子院子拉伸,
        老茄子院子及房间里,
    }

    public enum StreetType 
    {
        房间外 = 0 ,
        房间内_房间1 = 1 ,
        房间内_房间2 = 2 ,
        房间内_房间3 = 3 ,
        房间内_房间4 = 4 ,
        房间内_地底房间 = 5 ,
    }

    public enum StuffType 
    {
        /// <summary>
        /// StuffType's four names also appear in NpcBubbleType as 6-9, but in another order: 卷纸筒 is
        /// 0 here and 9 there, so the two enums do not convert by number.
        /// </summary>
        卷纸筒 ,
        药水 ,
        烟花泥 ,
        火药 ,
    }
    
   public enum GameStep
    {
        addWater,
        addFenmo,
        Mix,
        CreateMud,
        Complete,
    }

    public enum KiteStep
    {
        外形,
        木棍搭建,
        胶水涂抹,
        贴纸,
        尾部装饰,
    }
    
    public enum TipType
    {
        普通提示,
        工具特效和语音提示,
         NONE,
    }

    /// <summary>
    /// Inside this namespace, EventType resolves to this enum before UnityEngine.EventType from the
    /// using directive, so Unity's type must be fully qualified here.
    /// </summary>
    public enum EventType
    {
        玩法掌握明细 ,
        玩法完成率明细,
    }
}
