namespace Talmenix.AlveDex.LittleGame
{
    /// <summary>
    /// Declares only an In and an Out value. A type of the same name and members exists in the
    /// Buwawa namespace, and the two are separate types that do not convert to each other.
    /// </summary>
    public enum UVAnimaType
    {
        In,
        Out
    }
}
