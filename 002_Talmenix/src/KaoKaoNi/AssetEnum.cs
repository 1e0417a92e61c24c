namespace KaoKaoNi
{
    /// <summary>
    /// The quiz's sound effects; SoundControl names each one's clip.
    /// </summary>
    public enum SoundType
    {
        奇奇光效汇聚,
        大魔王光效汇聚,
        卡片解锁,
        光效飞身上,
        金币掉落,
        地图头像移动,
        关卡界面按钮,
        点击扭蛋开关,
        点击砸扭蛋1,
        点击砸扭蛋2,
        点击砸扭蛋3,
        点击砸扭蛋4,
        点击答案正确,
        点击答案错误,
        VS动画,
        雷电,
        冰雪,
        火花,
        辣椒,
        海星,
        甜甜圈,
        巧克力棒,
        冰块,
        魔法药丸,
        冰淇淋球,
        薯条,
        大招1,
        大招2,
        关卡解锁,
        灯泡倒计,
        失败,
        成功,
        奇奇思考人声音效,
        大魔王思考人声音效,
    }

    /// <summary>
    /// The quiz's spoken lines.
    /// </summary>
    public enum VoiceType
    {
    }

    /// <summary>
    /// The groups a playing sound belongs to, so that a group can be stopped together.
    /// </summary>
    public enum SoundID
    {
        背景,
        语音,
        音效,
    }

    /// <summary>
    /// The screen's shape, by its ratio.
    /// </summary>
    public enum ScreenType
    {
        Screen16X9,
        Screen4X3,
        Screen2X1,
    }

    /// <summary>
    /// The page the quiz shows.
    /// </summary>
    public enum PageState
    {
        地图界面,
        扭蛋界面,
        家长中心,
    }
}
