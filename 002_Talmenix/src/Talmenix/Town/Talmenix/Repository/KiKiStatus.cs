namespace Talmenix.Town.Talmenix.Repository
{
    public enum KiKiStatus
    {
        /// <summary>
        /// None is 0, the default, and means no action is taken.
        /// </summary>
        None = 0,       //初始状态 不执行操作
        Idle ,    //kiki位置待机    
        Walk,     //kiki开始走动
        Rotation, //kiki行走时候的旋转
        Hurting,   //kiki受到抱着瓶子的小男孩的伤害
        AfterHurt, //kiki受到攻击后的待机状态

    }
}
