/*
 * Holds the new year matching game's enums: sound channels, voice lines, sound effects, screen
 * ratios, game states, the Nian's attack kinds and item kinds. It also declares ItemPlaceData,
 * which pairs an ItemData with its UI and world positions.
 */
using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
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
        小心年兽发动魔法了,
        快点碎冰块吧,
        擦掉烟雾继续找找看,
        新年快乐万事如意,
        奇奇在这里给大家拜年啦,
        好棒耶好棒耶,
        妙妙在这里给大家拜年啦,
        时间快到了抓紧啦,
        点点相同的东西就会有惊喜哦,
        年兽来啦年兽来啦,
        啊年兽又来了,
        再把年兽赶跑我们就赢啦,
        年兽还没赶走我们再玩一局吧,
        春节到唱,
    }

    public enum SoundType
    {
        None,
        /// <summary>
        /// Only 出场可爱的嚎叫的声音 has an explicit value, and with None at 0 it equals the implicit one, so
        /// the numbering is unchanged by it.
        /// </summary>
        出场可爱的嚎叫的声音 =1,
        点击选中,
        点击方块选中后特效音效,
        物品链接的碰撞,
        Biu的一声飞上去,
        一朵烟花炸开的声音,
        一堆烟花一起绽放,
        整个身子倾斜出去的,
        从横杆声掉下去又爬上来,
        喷出暴风雪的声音,
        喷出烟雾的声音,
        操作区域结冰的声音,
        点碎冰的声音,
        操作区域刷新,
        出现红光的警示灯,
        奇奇妙妙出现,
        年兽追着妙妙跑,
        一堆金币弹出,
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
        /// ItemPlaceData is a struct, so assigning or passing it copies its fields, and changing a
        /// position in a copy leaves the stored one unchanged.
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
        鞭炮,
        非鞭炮,
    }

}
