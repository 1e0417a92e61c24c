/*
 * Declares global enums for many mini-games and UI flows. They hold only named values with no
 * behaviour, so code elsewhere switches on them or stores them. Most number their members from
 * zero in declaration order, so inserting a member shifts every later value and changes any stored
 * or serialized integer. A few set explicit numbers instead, and their gaps matter.
 */
using System.ComponentModel;

/// <summary>
/// 包装环节
/// </summary>
public enum Packinglink
{
    空,
    完成,
    选择包装款颜色,
    选择印章,
    放置花朵,
    喷魔法药水,
    折包装纸,
    选择辅花,
    选择包装花纹,
    选择喷漆颜色,
    撕纸,
    贺卡涂色,
    贺卡折叠,
    丝带选择,
    丝带捆绑,
    放贺卡和蝴蝶结,
}

/// <summary>
/// 宠物状态
/// </summary>
public enum PetStatus
{
    none,
    /// <summary>
    /// DescriptionAttribute from System.ComponentModel attaches a text label that is read through
    /// reflection; the enum's numeric value is unaffected.
    /// </summary>
    [Description("喂食")]
    eat,
    [Description("装扮")]
    dressUp,
    [Description("宠物")]
    pet,
    [Description("升级")]
    upLevel,
    [Description("清洁")]
    clean,
}

public enum PetSubStatus
{
    none,
    eating,
    eatFeedback,
    eatEnd,
    gotoEat,
}

public enum PetType
{
    Duck,
    土豆探长,
}

public enum PrayPaint
{
    PraypaintYello,
    PraypaintBlue,
    PraypaintAzure,
    PraypaintGreen,
    praypaintPink,
    praypaintPeachblow,
    praypaintRed,
    praypaintPurple,
}

public enum ProgressbarShow
{
    Score,
    Time,
    none,
}

public enum PushType
{
    None,
    Game,
    Video,
    Song,
    Poem,
}

public enum RandomPushTpye
{
    /// <summary>
    /// Values are explicit and skip 5, so casting 5 to this type gives a value with no name, whose
    /// ToString is "5".
    /// </summary>
    NONE = 0,
    SpecialGame = 1,
    FoldClothes = 2,
    BackYard = 3,
    WashClothes = 4,
    Toilet = 6,
    Game = 7,
    Story = 8,
    LookVideo = 9,
    FoldRoom = 10,
    KaoKaoNi = 11,
}

public enum RectType
{
    LeftTop,
    LeftMiddle,
    LeftBottom,
    LeftStretch,
    RightTop,
    RightMiddle,
    RightBottom,
    RightStretch,
    CenterTop,
    CenterMiddle,
    CenterBottom,
    CenterStretch,
    StretchTop,
    StretchMiddle,
    StretchBottom,
    StretchStretch,
}

public enum RoomUIDownItemType
{
    none,
    app,
    game,
}

public enum RunWaySpeedState
{
    Normal,
    Slow,
    Accelerate,
}

public enum Scene_Name
{
    StartScene,
    BedRoom,
    LivingRoom,
    CreateShadow,
    DressUpShadow,
    LoadingScene,
}

public enum SelectionResult
{
    NoAnswer,
    Right,
    Wrong,
}

public enum ShadowSize
{
    Small,
    Large,
}

/// <summary>
/// With no access modifier this enum is internal, so only its own assembly can see it.
/// </summary>
enum SortType
{
    UseTime,
    Size,
}

public enum SpeechState
{
    none,
    waitingForAnswer,
    waitingForNext,
}

public enum StampType
{
    Stamp1,
    Stamp2,
    Stamp3,
    Stamp4,
}

public enum StartScene_GravityState
{
    stay,
    left,
    right,
}

public enum Status
{
    Unknown,
    NotStarted,
    InQueue,
    InProgress,
    Done,
    BuiltIn,
    Lock,
}

public enum SubStatus
{
    none,
}

public enum Toys
{
    /// <summary>
    /// Numbering starts at 1, so default(Toys) is 0, which has no name.
    /// </summary>
    Robot = 1,
    HeZi = 2,
    QingWa = 3,
    WuGui = 4,
    KuZi = 5,
}

public enum TriggerName
{
    大魔王风筝散架,
    小鸟被撞,
}

public enum TwistMethod
{
    Standard,
    Pivot,
}

public enum UIButtonState
{
    close,
    open,
}

public enum UIHandType
{
    上下,
    左右,
}

public enum UIPushType
{
    NONE,
    NEW,
    DOWNLOAD,
}

public enum VerifyType
{
    /// <summary>
    /// Numbering starts at 1, so a zero-initialized field of this type holds no named value.
    /// </summary>
    ParentVerify = 1,
    ParentCenterVerify = 2,
    WifiVerify = 3,
    KidVerify = 4,
    WelcomeRe = 5,
    WifiVerifyNoSound = 6,
}

public enum XingXingDengState
{
    stay,
    drag,
}

public enum customerType
{
    刺猬,
    长颈鹿,
    河马,
    妙妙,
}

public enum doorState
{
    stay,
    open,
    close,
}

public enum livingRoom_Monster
{
    Bat,
    Owl,
    Tree,
    Cat,
}
