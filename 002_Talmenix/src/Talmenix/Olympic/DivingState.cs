namespace Talmenix.Olympic
{
    /// <summary>
    /// 跳水状态枚举
    /// </summary>
    public enum DivingState
    {
        /// <summary>
        /// Diving states in the order the dive runs: shown, standing, ready, jumping, finished.
        /// </summary>
        Show,   //显 示
        Idle,   //站 立
        Ready,  //准 备
        Jump,   //跳 跃
        Over,   //结 束
    }

}
