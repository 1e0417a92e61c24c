/// <summary>
/// Dialog scenes with explicit values 0 to 19, so reordering members does not change their numbers.
/// </summary>
public enum DialogScene
{
    IceCream =0,
    Running = 1,
    Farm = 2,
    邮局 = 3,
    外星人 = 4,
    填色屋 = 5,
    娃娃机 = 6,
    水果沙拉 = 7,
    饼干派对 = 8,
    布娃娃作坊 = 9,
    回转餐厅  = 10,
    找礼物 = 11,
    跳水 = 12,
    篮球 = 13,
    跑步 = 14,
    蹦床 = 15,
    宝宝涂色 = 16,
    宝宝不怕 = 17,
    宝宝敲方块 = 18,
    迷宫小镇 = 19,
}
