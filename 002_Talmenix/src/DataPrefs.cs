/// <summary>
/// State shared by the scenes while the game runs.
/// </summary>
public static class DataPrefs
{
    public static MainStatus mainStatus = MainStatus.none;
    public static bool pauseStatus;
}
