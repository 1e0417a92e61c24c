namespace SortingClothes
{
    /// <summary>
    /// The sorting game's sound effects; SoundControl names each one's clip.
    /// </summary>
    public enum SoundType
    {
        衣物滑入,
        衣物滑出,
        衣物折叠,
        脚步声转身第一脚落下时播放,
        抽屉打开,
        抽屉关闭,
        袜子放入抽屉衣物放入衣柜上层,
        裤子挂到裤架上,
        星星闪耀,
        伸出,
        伸进,
        点击衣服,
    }

    /// <summary>
    /// QiQi's spoken lines in the sorting game; SoundControl names each one's clip.
    /// </summary>
    public enum VoiceType
    {
        太棒啦所有衣服都整理好了我们一起大声说衣服好整齐,
        咦你去哪儿啦怎么不说话呀哈哈哈我们回客厅玩吧,
        你说的真棒我们一起回客厅玩吧,
        衣服好乱呀一起把他们折好放进衣柜吧,
        袖子折一折,
        上下折一折,
        左右裤腿对整齐,
        袜子卷起来,
        你真棒叠的好整齐呀,
        好棒呀衣服全都叠好啦一起把它们放进衣柜吧,
        一起帮衣服放到正确的位置上吧,
        叠好的衣服,
        叠好的裤子,
        叠好的袜子,
        没有叠的裤子,
        这条裤子没有叠要挂起来哦,
        叠好的衣服要放在最上面哦,
        叠好的裤子要放在最上面哦,
        这是卷好的袜子要放抽屉里哦,
        你真棒袜子放好啦,
        把叠好的衣服给奇奇吧,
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
}
