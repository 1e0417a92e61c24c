/*
 * Lists hook and fish states, fish colors and the garden party activities. MAX comes last and
 * equals the five activities before it.
 */
namespace Talmenix.Alvedex.HappyStreet.GardenParty
{
    public enum HookState
    {
        待机,    //无倒影
        有鱼,
        禁止钓鱼,
    }


    public enum FishState
    {
        待机,
        上钩中,
        钓到,
        冰冻,
    }


    public enum FishType
    {
        蓝色鱼,
        红色鱼,
        橙色鱼,
    }

    /// <summary>
    /// 步骤分类
    /// </summary>
    public enum GardenPartyAssemblyType
    {
        冰淇淋制作,
        吃冰淇淋,
        钓鱼,
        打气球,
        愿望配对,
        MAX,
    }
}
