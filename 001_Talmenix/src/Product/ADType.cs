namespace Talmenix.Product
{
    /// <summary>
    /// The kinds of ad content; the native side picks by the numeric value, so the values follow its table.
    /// </summary>
    public enum ADType
    {
    }
}
