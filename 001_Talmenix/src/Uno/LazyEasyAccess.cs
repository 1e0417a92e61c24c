namespace Talmenix.Uno
{
    /// <summary>
    /// The one instance of an entry class, made the first time it is asked for.
    /// </summary>
    public static class LazyEasyAccess<T> where T : class, new()
    {
        private static T ins;

        public static T Ins
        {
            get
            {
                if (ins == null)
                    ins = new T();
                return ins;
            }
        }
    }
}
