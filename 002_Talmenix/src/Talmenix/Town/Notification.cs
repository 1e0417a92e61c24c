namespace Talmenix.Town
{
    /// <summary>
    /// A notification the town's objects send one another.
    /// </summary>
    public class Notification
    {
    }
}
