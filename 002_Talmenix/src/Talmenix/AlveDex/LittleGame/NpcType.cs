/*
 * Lists character identifiers for the little games; NULL is 0, so an unset field reads as NULL.
 */
namespace Talmenix.AlveDex.LittleGame
{
    public enum NpcType
    {
        NULL,
        刺猬,
        土豆警长,
        大魔王,
        奇奇,
        妙妙,
        居民_兔子,
        居民_大笨熊,
        居民_小羊,
        居民_松鼠,
        棒棒糖三兄弟_1,
        棒棒糖三兄弟_2,
        棒棒糖三兄弟_3,
        懒猫,
        河马,
        胖果冻,
        茄子博士,
        鸭子,
        鹿美美,
        胖呦呦,
        薯片巫师,
        薯片牛仔,
        薯片囚犯
    }
}
