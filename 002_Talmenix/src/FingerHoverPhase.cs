/// <summary>
/// Hover phases of a finger: none, entering, or exiting.
/// </summary>
public enum FingerHoverPhase
{
    None,
    Enter,
    Exit
}
