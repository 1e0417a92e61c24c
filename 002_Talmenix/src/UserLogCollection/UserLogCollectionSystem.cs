namespace UserLogCollection
{
    /// <summary>
    /// 用户日志收集: isSkip marks that the player left a scene by the back button.
    /// </summary>
    public static class UserLogCollectionSystem
    {
        public static bool isSkip;
    }
}
