/// <summary>
/// 奇奇小兵状态机 障碍状态
/// </summary>
public enum ToySoldierObstacleState
{
    /// <summary>
    /// 啥都不是
    /// </summary>
    none,
    /// <summary>
    /// 默认行走
    /// </summary>
    walk,
    /// <summary>
    /// 奇奇出现障碍物时 播放的动画
    /// </summary>
    banDao,
    /// <summary>
    /// 处理完毕
    /// </summary>
    end,
}
