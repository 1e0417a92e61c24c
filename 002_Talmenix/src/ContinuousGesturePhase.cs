/// <summary>
/// Phases of a continuous gesture: None first, then Started, Updated, Ended.
/// </summary>
public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended
}
