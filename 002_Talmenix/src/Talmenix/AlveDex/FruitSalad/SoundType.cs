/*
 * Names the voice lines, music and sound effects of the fruit salad game in one enum. No member
 * has an explicit value, so each takes its position from 0, and inserting or reordering a member
 * shifts every value after it.
 */
using UnityEngine;

namespace Talmenix.Alvedex.FruitSalad
{
    public enum SoundType
    {
        快挑一挑想吃哪个呢,
        梨,
        芒果,
        菠萝,
        西瓜,
        苹果,
        猕猴桃,
        香蕉,
        橙子,
        哈密瓜,
        水果挑好咯 ,
        哈哈开始加工水果吧,
        你真棒我们再来做下一个吧,
        切好把水果拖到碗里吧,
        哈哈现在可以加上好吃的东西了哦,
        /// <summary>
        /// These nine add-in names match IngredientType in the same order, but the numbers differ:
        /// 圆球糖 is 15 here and 1 there, so a numeric cast between the two enums gives the wrong
        /// member.
        /// </summary>
        圆球糖,
        彩虹糖,
        字母糖,
        番茄酱,
        沙拉酱,
        玉米酱,
        橙汁,
        牛奶,
        萝卜汁,
        快搅拌一下沙拉会更美味哦,
        你真棒就是这样,
        奥耶可以开动喽,
        你做的沙拉太美味啦我还想要吃呢我们再去做一份吧,
        BGM水果沙拉抓娃娃机,
        奇奇进场动画,
        盘子飞入,
        点选水果,
        水果放入盘子,
        奇奇走出动画,
        奇奇开始做沙拉动画,
        擦丝器,
        汤勺挖西瓜,
        刀子切水果,
        水果处理好,
        透明碗出现,
        水果放入透明碗,
        点选调味品,
        洒糖果,
        挤沙拉,
        倒果汁,
        搅拌沙拉1,
        搅拌沙拉2,
        沙拉制作完成,
        点选装饰物,
        放置装饰物,
        点击打钩键,
        奇奇走向餐桌动画,
        沙拉亮相,
        奇奇张口啊,
        奇奇吃沙拉反应1,
        奇奇吃沙拉反应2,
        奇奇吃沙拉反应3,
        奇奇打开冰箱快看好多水果耶把你喜欢的拖进盘子里吧,
        给你的沙拉加上漂亮的小装饰吧,
        上下滑动把水果变成条状吧,
        转动勺子把果肉挖出来吧,
        滑动手指把水果切好吧,
    }

}
