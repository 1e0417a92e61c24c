using UnityEngine;

public enum ClockFor
{
    /// <summary>
    /// NormalClock is 0, the default; CountDown is 2.
    /// </summary>
    NormalClock,//闹钟
    MakeEnemy,//父母设置的日常闹钟
    CountDown//读秒闹钟
}
