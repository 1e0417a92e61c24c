namespace SortingClothes
{
    /// <summary>
    /// 整理衣服的镜头: the camera poses of the sorting game.
    /// </summary>
    public enum CameraType
    {
        回到初始镜头位置,
        整理衣服特写镜头,
        去衣柜镜头跟随,
        放衣服镜头,
    }
}
