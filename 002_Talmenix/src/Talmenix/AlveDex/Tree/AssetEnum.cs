/*
 * Holds the tree game's enums, laid out like the new year game's: sound channels, voice lines,
 * sound effects, screen ratios, game states, attack kinds, item kinds and ItemPlaceData.
 */
using UnityEngine;
using ItemData = Talmenix.Alvedex.SpringFestival.ItemData;

namespace Talmenix.Alvedex.Tree
{
    public enum SoundID
    {
        None = 0,  // 空用户设置
        背景,
        语音,
        音效,

    }

    public enum VoiceType
    {
        None,
        把相同的东西找出来吧,
        糟糕东西的位置都变了,
        糟糕暴风雪来啦,
        快点碎冰块吧,
        糟糕沙尘暴来啦,
        快擦掉沙尘看不见了,
        耶我长大了好开心太感谢你们了,
        时间快到了抓紧啦,
        点点相同的东西树精灵就能长大啦,
        小小树精灵来啦快来帮他长大吧,
        哇树精灵长大一点继续加油,
        还差一点树精灵就能长成大树啦,
        时间到了树精灵还没长大我们再来帮帮它吧,
    }

    public enum SoundType
    {
        None,
        /// <summary>
        /// Sound numbering differs from the new year SoundType: 点击选中 is 1 here and 2 there, so
        /// sound values do not carry over between the games.
        /// </summary>
        点击选中,
        点击方块选中后特效音效,
        物品链接的碰撞,
        喷出暴风雪的声音,
        喷出烟雾的声音,
        操作区域结冰的声音,
        点碎冰的声音,
        操作区域刷新,
        出现红光的警示灯,
        一堆金币弹出,
        阳光照耀特效,
        施肥特效,
        浇水特效,
        撒土特效,
        杀虫特效,
        树精灵出场时候的人声音效,
        树精灵获得养分时候快乐的人声音效,
        树精灵每完成一关树精灵变大的特效和人声音效,
        树精灵所有关卡完成时候成功反馈的特效,
        树精灵失败时候反馈的人声音效和特效,
        成功或者失败反馈结束后弹出的重来和返回按键,
        擦除,
    }

    /// <summary>
    /// 用于判断当前屏幕比
    /// </summary>
    public enum ScreenType
    {
        Screen4X3,
        Screen16X9,
        Screen2X1,
    }
    public struct ItemPlaceData
    {
        /// <summary>
        /// Through the using alias, ItemData here is the new year game's type, so both
        /// ItemPlaceData structs hold the same item type while being distinct structs.
        /// </summary>
        public ItemData Item;
        public Vector3 UIPosition;
        public Vector3 WorldPosition;
    }
    /// <summary>
    /// 游戏的状态
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// GameState, ScreenType and NianAttackType match the new year versions member for member,
        /// but as separate types they need an explicit cast.
        /// </summary>
        空,
        开始游戏,
        成功,
        失败,
    }
    public enum NianAttackType
    {
        None = 0,//空
        打乱 = 1,//玩法重新排序并打乱
        雾 = 2,//年兽小时 雾出现  需要橡皮擦出现
        短期冰冻 = 3,//操作区域结冰
        长期冰冻 = 4,//操作区域结冰并隐藏按钮
    }

    /// <summary>
    /// 物品类型
    /// </summary>
    public enum ItemType
    {
        空,
        太阳,
        水壶,
        杀虫剂1,
        杀虫剂2,
        杀虫剂3,
        农药1,
        农药2,
        农药3,
        农药4,
        土地,
    }

}
