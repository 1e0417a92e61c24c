/// <summary>
/// 游戏下载: isUIGoinOnce marks that the game hall was entered from the room's menu.
/// </summary>
public static class GameDownloadManager
{
    public static bool isUIGoinOnce;
}
