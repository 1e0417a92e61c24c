namespace Talmenix.Christmas
{
    /// <summary>
    /// 摄像机位置
    /// </summary>
    public enum CameraPosType
    {
        游玩,
        初始,
    }

    /// <summary>
    /// 礼物类型
    /// </summary>
    public enum GiftType
    {
        铃铛,
        彩带,
        小球,
        曲棍,
        星星,
    }
}
