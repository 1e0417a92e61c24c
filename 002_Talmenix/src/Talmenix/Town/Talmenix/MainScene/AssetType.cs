/*
 * Holds the main scene's states: scene progress, KiKi's way of moving, vehicle and suit kinds,
 * move input kinds and mesh visibility.
 */
namespace Talmenix.Town.Talmenix.MainScene
{
    public enum SceneStatus
    {
        None = 0,
        GetProp = 1,//KiKi获得道具
        Playing = 2,//KiKi可以开始玩了
    }
    public enum KiKiStatus
    {
        none = 0,
        /// <summary>
        /// KiKiStatus values are explicit, so walk, driving, shipping and jump keep 1-4 even if the
        /// members are reordered.
        /// </summary>
        walk =1,//kiki处于走路状态
        driving=2,//kiki处于开车状态
        shipping=3,//处于开飞船状态
        jump=4,//处于跳跃状态，未使用
    }

    public enum CarType
    {
        Normal,
        PoliceCar,
        SpaceShip
    }

    public enum KikKiSuit
    {
        NormalSuit,
        JewelrySuit,
        PoliceUniform,//警察服
        KnightSuit    //骑士服
    }

    public enum MoveType
    {
        None = 0,
        Tap = 1,
        Drag = 2,
        FaceToCamera=3,//具体形态的转动朝向
    }

    public enum MeshEnbled
    {
        none,
        show,
        hide
    }
}
