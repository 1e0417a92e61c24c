/// <summary>
/// String constants holding the Chinese names of daily-routine games, chores, content entries and
/// holiday events, kept in one static class so callers can share the same text. Being const, each
/// value is copied into any calling assembly at compile time, so changing one requires rebuilding
/// those callers.
/// </summary>
public static class DailyGameName
{
    public const string DayGetUp = "起床";
    public const string WashTeen= "洗脸刷牙";
    public const string Breakfast = "早餐";
    public const string Lunch = "午餐";
    public const string LunchSleep= "午睡";
    public const string AfternoonTea= "下午茶";
    public const string Dinner = "晚餐";
    public const string Shower = "洗澡";
    public const string NightSleep= "睡觉";
    public const string Toilet = "上厕所";
    public const string BackYard= "角色扮演";
    
	
    public const string WashClothes = "洗衣服";
    public const string FoldClothes = "整理衣服";
    public const string FoldRoom = "整理房间";
    public const string Suit = "换装";

    public const string LookVideo= "视频推荐";
    public const string KaoKaoNi= "考考你";


    public const string MoonDay= "中秋";
    public const string NationDay= "国庆";
    public const string ChristmasDay= "圣诞";
    public const string NewYearDay= "春节";
    public const string LanternDay= "元宵";
    public const string ArborDay= "植树节";
    public const string LaborDay= "劳动节";



}
