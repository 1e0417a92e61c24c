namespace Talmenix.Town.Talmenix.Maze
{
    /// <summary>
    /// Null is 0, so default(KikiState) means the character is hidden.
    /// </summary>
    public enum KikiState
    {
        Null = 0,//不显示
        DaiJi = 1,//待机
        GongJi = 2,//攻击
        LianXuGongJi = 3,//连续攻击
        ShouJi = 4,//受击
        ShengLi = 5,//胜利
        Dead = 6,//死亡
    }
    public enum DaMoWangState
    {
        Null = 0,//不显示
        DaiJi = 1,//待机
        GongJi = 2,//攻击
        ShouJi = 3,//受击
        ShengLi = 4,//胜利
        Ti = 5,//降降降
        Dead = 6,//死亡
    }
}
