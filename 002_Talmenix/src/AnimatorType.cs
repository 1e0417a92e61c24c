using UnityEngine;

public enum AnimatorType
{
    /// <summary>
    /// Explicit numbers stay stable if members are reordered.
    /// </summary>
    Normal = 0,//常态
    Welcome = 1,//欢迎语
    Speech = 2,//考考你
    Through = 3,//推荐视频
    Through_New = 4,//推荐视频开
    Through_PE = 5,// 推荐视频体育
    DailyPush = 6,//早起
    Dance = 7,//弹钢琴
    Telephone = 8,//打电话
    Null = 9,
}
