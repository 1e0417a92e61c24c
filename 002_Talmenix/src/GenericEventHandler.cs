using Talmenix.Alvedex.NewMainRoom;

/// <summary>
/// Questions about the main room's current status (DataPrefs.mainStatus) for the room's objects.
/// </summary>
public static class GenericEventHandler
{
    public static bool IsCurrentStatusEqual(params MainStatus[] mainStatus)
    {
        return MainRoomManage.IsCurrentStatusEqual(mainStatus);
    }

    /// <summary>
    /// Leaves what the room is doing; with isBackToRoom the room goes back to its idle state.
    /// </summary>
    public static void Exit(object sender, bool isBackToRoom)
    {
        if (isBackToRoom)
            MainRoomManage.Instance.ExitSceneState();
    }
}
