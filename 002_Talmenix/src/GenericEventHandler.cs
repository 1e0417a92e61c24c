using System.Linq;

/// <summary>
/// Questions about the main room's current status (DataPrefs.mainStatus) for the room's objects.
/// </summary>
public static class GenericEventHandler
{
    /// <summary>
    /// True if the current status is any of the given ones; with none given it is false.
    /// </summary>
    public static bool IsCurrentStatusEqual(params MainStatus[] mainStatus)
    {
        return mainStatus.Contains(DataPrefs.mainStatus);
    }
}
