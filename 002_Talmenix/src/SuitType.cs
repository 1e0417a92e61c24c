using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// 游戏类型枚举  //部位名字
/// </summary>
public enum SuitType
{
    #region 奇奇
    /// <summary>
    /// The XmlEnum names are the serialized values; renaming a member is safe for XML but changing
    /// an XmlEnum string breaks saved data.
    /// </summary>
    [XmlEnum("空状态")]
    Null,

    #region 眼镜

    /// <summary>
    /// 蛋糕眼镜
    /// </summary>
    [XmlEnum("蛋糕眼镜")]
    CakeGlasses,

    /// <summary>
    /// 皇冠眼镜
    /// </summary>
    [XmlEnum("皇冠眼镜")]
    CrownGlasses,

    /// <summary>
    /// 假面眼镜
    /// </summary>
    [XmlEnum("假面眼镜")]
    MaskGlasses,


    /// <summary>
    /// 吉他眼镜
    /// </summary>
    [XmlEnum("吉他眼镜")]
    GuitarGlasses,


    /// <summary>
    /// 老花眼镜
    /// </summary>
    [XmlEnum("老花眼镜")]
    PresbyopiaGlasses,


    /// <summary>
    /// 小丑眼镜
    /// </summary>
    [XmlEnum("小丑眼镜")]
    ClownGlasses,


    /// <summary>
    /// 兔子眼镜
    /// </summary>
    [XmlEnum("兔子眼镜")]
    RabbitGlasses,
    #endregion

    #region 帽子装饰

    /// <summary>
    /// 牛角帽
    /// </summary>
    [XmlEnum("牛角帽")]
    HornHat,

    /// <summary>
    /// 乌龟头饰
    /// </summary>
    [XmlEnum("乌龟头饰")]
    TortoiseHat,


    /// <summary>
    /// 鱼罐帽子
    /// </summary>
    [XmlEnum("鱼罐帽子")]
    FishTankHat,
    #endregion

    #region 身体装饰
    /// <summary>
    /// 草裙
    /// </summary>
    [XmlEnum("草裙")]
    GrassSkirt,
    #endregion


    #region  衣服
    /// <summary>
    /// 普通装
    /// </summary>
    [XmlEnum("普通装")]
    Normal,


    /// <summary>
    /// 恐龙装
    /// </summary>
    [XmlEnum("恐龙装")]
    Dinosaur,


    /// <summary>
    /// 小丑装
    /// </summary>
    [XmlEnum("小丑装")]
    Clown,


    /// <summary>
    /// 宇航服
    /// </summary>
    [XmlEnum("宇航服")]
    Space,

    /// <summary>
    /// 飞行装
    /// </summary>
    [XmlEnum("飞行装")]
    Flying,


    /// <summary>
    /// 圣诞装
    /// </summary>
    [XmlEnum("圣诞装")]
    Christmas,


    /// <summary>
    /// 舞狮装
    /// </summary>
    [XmlEnum("舞狮装")]
    LionDance,


    /// <summary>
    /// 原始人衣服
    /// </summary>
    [XmlEnum("原始人衣服")]
    Primitive,

    /// <summary>
    /// 英国士兵装
    /// </summary>
    [XmlEnum("英国士兵装")]
    BritishSoldier,


    /// <summary>
    /// 黄金士兵装
    /// </summary>
    [XmlEnum("黄金士兵装")]
    GoldSoldier,


    /// <summary>
    /// 南瓜装
    /// </summary>
    [XmlEnum("南瓜装")]
    Pumpkin,


    /// <summary>
    /// 潜水服
    /// </summary>
    [XmlEnum("潜水服")]
    Diving,

    /// <summary>
    /// 游泳装
    /// </summary>
    [XmlEnum("游泳装")]
    [Description("游泳装")]
    Swim,


    /// <summary>
    /// 鲨鱼头套
    /// </summary>
    [XmlEnum("鲨鱼头套")]
    [Description("鲨鱼头套")]
    SharkHead,  

    /// <summary>
    /// Members without an explicit value are numbered by position, so inserting one shifts every
    /// later value.
    /// </summary>
    [XmlEnum("凸眼玻璃眼镜")]
    ConvexGlasses,

    [XmlEnum("荧光服")]
    Fluorescent,
    #endregion
    #endregion

    #region 大魔王
    /// <summary>
    /// 超人装
    /// </summary>
    [XmlEnum("超人装")]
    [Description("超人装")]

    SuperMan,


    /// <summary>
    /// 道士装
    /// </summary>
    [XmlEnum("道士装")]
    Taoist,         

    /// <summary>
    /// 西装
    /// </summary>
    [XmlEnum("西装")]
    [Description("西装")]
    WesternSuit,

    /// <summary>
    /// 京剧装
    /// </summary>
    [XmlEnum("京剧装")]
    [Description("京剧装")]
    PekingOpera,


    /// <summary>
    /// 魔法师装
    /// </summary>
    [XmlEnum("魔法师装")]
    [Description("魔法师装")]
    Wizard,
    #endregion

    #region 妙妙
    [XmlEnum("赛车帽")]
    CarHat,

    [XmlEnum("草莓帽")]
    StrawberryHat,

    [XmlEnum("头盔")]
    Helmet,

    [XmlEnum("鲜花帽")]
    FlowerHat,

    [XmlEnum("中国装")]
    chinese,
    #endregion
    /// <summary>
    /// Outside any region; appended at the end so earlier values stay unchanged.
    /// </summary>
    [XmlEnum("奇奇睡衣")]
    nightwear,
    [XmlEnum("春节装")]
    newYear,
}
