namespace Talmenix.Framework.Utilities
{
    /// <summary>
    /// What a waiting action waits for.
    /// </summary>
    public enum WaitActionType
    {
        语音,
    }
}
