namespace Talmenix.Alvedex.Buwawa
{
    /// <summary>
    /// 布娃娃: isMoveBig is true while the cloth is shown big for tracing or cutting.
    /// </summary>
    public class Manager : Singleton<Manager>
    {
        public bool isMoveBig;
    }
}
