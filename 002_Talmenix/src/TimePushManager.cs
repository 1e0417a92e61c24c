using System;

namespace Framework
{
    /// <summary>
    /// The time that timed content follows.
    /// </summary>
    public static class TimePushManager
    {
        public static DateTime DateNow()
        {
            return DateTime.Now;
        }
    }
}
