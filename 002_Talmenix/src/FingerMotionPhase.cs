/// <summary>
/// Phases of finger motion: None, Started, Updated, Ended, in order.
/// </summary>
public enum FingerMotionPhase
{
    None,
    Started,
    Updated,
    Ended
}
