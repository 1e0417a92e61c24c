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

    /// <summary>
    /// Leaves what the room is doing; with isBackToRoom the room goes back to its idle state.
    /// </summary>
    public static void Exit(object sender, bool isBackToRoom)
    {
        if (isBackToRoom)
            Talmenix.Alvedex.NewMainRoom.MainRoomManage.Instance.ExitSceneState();
    }
}
