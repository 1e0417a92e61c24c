using UnityEngine;

public enum MoveStatus
{
    /// <summary>
    /// Values are explicit, and none at 0 is the default.
    /// </summary>
    none = 0,    //无

    walk = 1,    //睡醒走动
    turn = 2,    //掉头中
    run = 3,     //主场景中玩耍状态
}
