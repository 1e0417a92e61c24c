/// <summary>
/// Recognized equals Ended, so both names compare equal; FailAndRetry is 5.
/// </summary>
public enum GestureRecognitionState
{
    Ready,
    Started,
    InProgress,
    Failed,
    Ended,
    Recognized = Ended,
    FailAndRetry
}
