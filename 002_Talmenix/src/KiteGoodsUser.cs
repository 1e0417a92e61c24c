public enum KiteGoodsUser
{
    /// <summary>
    /// None is 0, the default user.
    /// </summary>
    None,      // 无,
    场景切换委托,//场景切换委托
}
