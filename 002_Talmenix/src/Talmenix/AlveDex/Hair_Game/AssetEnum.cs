/*
 * Collects the hair salon game's enums: player sex, tool input states, service choice, process
 * steps, gift colliders and types, character animations, analytics events, scenes, voice lines, UI
 * steps and shelf states. Most members have explicit values, so their numbers stay fixed if
 * members are moved. Members without one count on from the member before them.
 */
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    public enum Enmu_Player_Sex
    {
        None,
        Boy,
        Girl,
    }
    /// <summary>
    /// 鼠标下工具的状态
    /// </summary>
    public enum EnumToolState
    {
        /// <summary>
        /// Free is 0, so a new EnumToolState field starts as Free.
        /// </summary>
        Free = 0,//松开鼠标

        #region 手指的状态
        /// <summary>
        /// Values 1-4 are touch states, 5-7 are mouse states and 8-9 are service states, so a range
        /// check on the number tells which group a state belongs to.
        /// </summary>
        OnPointDown = 1,
        OnBeginDrag = 2,
        OnDrag = 3,
        OnPointUp = 4,
        #endregion       

        #region 鼠标的状态
        MouseDown = 5,
        MouseMove = 6,
        MouseUp = 7,
        #endregion

        #region  服务的状态
        Stay = 8,
        Back = 9,
        #endregion

    }
    /// <summary>
    /// 选择的服务类型
    /// </summary>
    public enum Enum_ChooseService
    {
        Hair_Cut,
        Hair_Perm
    }

    /// <summary>
    /// 剪发游戏中流程的类型
    /// </summary>
    public enum Enum_HairCutGameProcess
    {
        Show_Shower = 0,
        ShowWashTools = 1,
        ChangeToServiceTools_1 = 2,
        ChangeToServiceTools_2 = 3,
        ChangeToPaintTools = 4,
    }

    public enum Enum_Hair_Gift_Collider
    {
        /// <summary>
        /// Enum_Hair_Gift_Collider and Enum_Hair_Gift_Type use the same values 0-2 in matching
        /// order (head/hat, glasses, bow), so casting one to the other pairs each detection spot
        /// with its gift.
        /// </summary>
        _head_Collider = 0,
        _眼镜检测处 = 1,
        _蝴蝶结检测处 = 2,
    }

    public enum Enum_Hair_Gift_Type
    {
        帽子 = 0,
        眼镜 = 1,
        蝴蝶结 = 2,
    }

    /// <summary>
    /// 动画人物记录
    /// 目前奇奇模型动画机--人物对应的状态2
    /// </summary>
    public enum Enum_Hair_Role_Ani
    {
        惊喜 = 0,
        走路 = 1,
        走路倒播 = 2,
        坐下 = 3,
        付钱 = 4,
        说话站 = 5,
        说话坐 = 6,
        肌肉左 = 7,
        肌肉右 = 8,
        肌肉四处 = 9,
        摆造型 = 10,
        /// <summary>
        /// 待机, 向前走 and 待机站 have no explicit value, so they follow 摆造型 as 11, 12 and 13.
        /// </summary>
        待机,
        向前走,
        待机站,
    }

    //发型
    public enum Hair_XML_Name
    {
        boy_hair发型 = 0,
        girl_hair发型 = 1,
    }
    /// <summary>
    /// 安布吉埋点记录
    /// </summary>
    public enum Enum_Hair_Umeng_Event
    {
        进入洗发 = 0,
        点击打钩键完成洗发 = 1,
        点击打钩键完成剪发1 = 2,
        点击打钩键完成剪发2 = 3,
        点击打钩键完成烫发 = 4,
        点击打钩键完成染发 = 5,
        点击打钩键完成照相 = 6,
        完成收钱币 = 7,

    }

    /// <summary>
    /// 场景切换记录
    /// </summary>
    public enum Enum_Scene
    {
        EnterDoor = 0,
        EnterDoorCenter = 1,
        EnterDoorEnd = 2,
        Service = 3,
        TakePhoto = 4,
        Pay = 5,
    }

    public enum Enum_Step
    {
        /// <summary>
        /// Enum_Step has no explicit values, so its members are numbered 0-10 by position.
        /// </summary>
        GameStart,
        PlayerEnterDoor,
        PlayerChooseHairCutServiceEnd,
        Enter_Service_Wash,
        Enter_3_TakePhotoScene,
        Enter_3_TakeingPhoto,
        Enter_3_TakePhotoEnd,
        Enter_4_PayScene,
        Scene_4_Player_Pay,
        Enter_4_Produce_Coin,
        Enter_4_Pay_End,
    }
   

    /// <summary>
    /// 触碰过程中用到的语句
    /// </summary>
    public enum Enum_Touch_Voice
    {
        /// <summary>
        /// Each YX member's value is its code minus 13012: for example, YX13013 is 1 and YX13034 is
        /// 22.
        /// </summary>
        None = 0, 
        YX13013 = 1, //小奇说   你来啦
        YX13014 = 2, //用七彩的水洗走身上的灰尘吧
        YX13015 = 3, //奇奇看到你变干净了开心坏了
        YX13016 = 4, //点击吹风机吧，头发会变干净的
        YX13017 = 5, //头发吹干啦洗发工作完成啦
        YX13018 = 6, //点击梳子吧你会变得漂漂亮亮的
        YX13019 = 7, //服务完成啦
        YX13020 = 8, //    滑动手指吧你的头发会剪短哦
        YX13021 = 9, //我的头发剪好啦。软剪刀做的非常好
        YX13022 = 10, //点击软剪刀或者硬剪刀，把它们都放到大宝剑旁边
        YX13023 = 11, //选择你想要的发型，直接把它们拖到人物的头部吧
        YX13024 = 12, //拖动卷铁，把它放到奇奇的头发上吧
        YX13025 = 13, //头发烫好啦设计的超级帅
        YX13026 = 14, //选择你喜欢的颜色点击它吧，点击完成做发型设计吧      
        YX13027 = 15, //   小红帽很喜欢他的发型，快来拍张照片留念吧
        YX13028 = 16, //  寻找你的包包，点击它，找到包包里的神奇镜头，点击他
        YX13029 = 17, //遮住脸，快和小红帽合拍一张照片吧
        YX13030 = 18, //点击相机，给小红帽拍张照片吧
        YX13031 = 19, //小红帽很喜欢这张照片，拿到钱为它做的发型收费吧        
        YX13032 = 20, //给小红帽拍照片非常开心
        YX13033 = 21, //收取服务费的相关指示语
        YX13034 = 22,
    }

    /// <summary>
    /// 流程状态 剪发的流程状态 
    /// </summary>
    public enum Enum_UIProcess
    {
        //剪头发 流程状态
        Click_EndWash_ShowCut = 0,
        Click_EndCut_ShowPerm = 1,
        Click_EndPerm_ShowPaint = 2,
        Click_ShowPhotoScene = 3,
        Click_ShowPayScene = 4,

    }


    /// <summary>
    /// 货架的东西的状态
    /// </summary>
    public enum enum_shelfState
    {
        /// <summary>
        /// none is 0 and therefore the default, and the two moving states sit between inLeft and
        /// inRight.
        /// </summary>
        none,
        inLeft,
        MovingLeft,
        MoveingRight,
        inRight,
    }

}
