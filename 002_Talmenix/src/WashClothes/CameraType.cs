namespace WashClothes
{
    /// <summary>
    /// 洗衣服的镜头: the camera poses of the washing game, in the order it moves through them.
    /// </summary>
    public enum CameraType
    {
        开始镜头,
        衣服分类镜头,
        去洗衣服镜头,
        洗衣服镜头,
        洗衣机特写镜头,
        洗衣液导入特写,
        点洗衣液镜头移动镜头,
        返回洗衣液导入特写,
        晒衣服镜头,
    }
}
