using UnityEngine;

public enum BottleColor
{
    /// <summary>
    /// 空 takes 0, the default for an unset field.
    /// </summary>
    空,//没有
    BottleBlue,//青
    BottlePurple,//紫
    BottleOrage,//橙
    BottleRed,//红
}
