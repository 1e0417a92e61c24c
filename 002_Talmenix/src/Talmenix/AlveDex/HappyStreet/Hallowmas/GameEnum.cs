/*
 * Orders the pumpkin steps from cutting to completion, and lists the costume pieces, with Null at
 * 0 as the default.
 */
namespace Talmenix.Alvedex.HappyStreet.Hallowmas
{
    public enum GameState
    {
        切南瓜,
        挖南瓜,
        选南瓜表情,
        刻南瓜,
        点亮南瓜,
        装饰南瓜,
        完成,
    }

    public enum DecorateType
    {
        Null,
        恶魔套装,
        恶魔头饰,
        恶魔翅膀,
        巫师帽,
        兔子帽子,
    }
}
