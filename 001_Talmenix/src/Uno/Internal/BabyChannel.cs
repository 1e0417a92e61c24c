namespace Talmenix.Uno.Internal
{
    /// <summary>
    /// The store channel the app was built for; None where no channel is set, as on this machine.
    /// </summary>
    public enum BabyChannel
    {
        None,
        A005,
    }
}
