/// <summary>
/// Holds scene names as string constants so callers can refer to a scene by field instead of by a
/// literal. Each value is matched as exact text, including its Chinese characters and case. Because
/// these are const, C# copies each value into the calling code at compile time, so a changed value
/// takes effect only in code compiled after the change.
/// </summary>
public static class SceneName
{
    public const string loading = "loading";
    /// <summary>
    /// Differs from wisdomIsland below, so the two fields name separate scenes.
    /// </summary>
    public const string room = "新主场景";
    public const string tangshi = "tangshi";
    public const string tangshi01 = "tangshi01";
    public const string tangshi02 = "tangshi02";
    public const string tangshi03 = "tangshi03";
    public const string tangshi04 = "tangshi04";
    public const string resting = "resting"; 
    public const string pet = "pet";
    public const string dancing = "dancing";
    public const string video = "video";
    public const string iceCream = "bingqiling"; 
    public const string running = "wanjucheng";
    public const string dafeiji = "dafeiji";
    public const string youju = "youju";
    public const string nongchang = "nongchang";
    public const string fruit = "shuiguoshala";
    public const string doll = "zhuawawa";
    public const string basketball = "篮球";
    public const string paobu = "跑步";
    public const string bengchuang = "蹦床";
    public const string tiaoshui = "跳水";
    /// <summary>
    /// Shares the value of loading, so both fields name the same scene.
    /// </summary>
    public const string portal = "loading";
    public const string moonCake = "中秋"; 
    public const string national = "国庆";
    public const string christmas="Christmas";//圣诞节
    public const string bedroom="日常作息睡觉";//睡觉
    public const string Lunchbedroom="日常作息午睡";//午睡
    public const string bathroom="日常作息浴室";//浴室
    public const string xiawucha="下午茶";//下午茶
    public const string chifan="吃饭";//吃饭
    public const string juesebanyan="角色扮演";//角色扮演

	public const string newYear="chunjie";//春节
	public const string lantern="元宵";//元宵
    public const string storyRoom="幸福大街";//通用Scene 幸福大街

    /// <summary>
    /// Each story's entry scene starts with its story number, but the rest of each name differs
    /// from story to story, so no name can be built from the number alone.
    /// </summary>
    public const string story1Start ="1_0大魔王家里";
    public const string story2Start ="2_01大魔王家里";
    public const string story3Start ="3_01大魔王家里";
    public const string story4Start ="4_02社区公园门口";
    public const string story5Start ="5_01游乐园外";
    public const string story6Start ="6_01奇妙家";
    public const string story7Start ="7_02教室场景";
    public const string story8Start ="8_01互动场景";


	public const string cookie="chibinggan";//吃饼干
	public const string dollFactory="布娃娃作坊";//布娃娃作坊

	public const string rotateRestaurant="回转餐厅";//回转餐厅



    public const string kaokaoni="新考考你";//考考你

    public const string videoRecommend="视频推荐";

    public const string suit="换装";


	public const string clearRoom="整理房间";//整理房间


	public const string game = "游戏大厅";//游戏大厅

	public const string app = "APP二级场景";

	public const string hair="理发沙龙";

	public const string wisdomIsland="主场景";
}
