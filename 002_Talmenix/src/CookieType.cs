using UnityEngine;

public enum CookieType
{
    /// <summary>
    /// Red is 0; there is no empty colour member.
    /// </summary>
    Red,//红
    Yellow,//黄
    Green,//绿
    Purple,//紫
    Blue//蓝
}
