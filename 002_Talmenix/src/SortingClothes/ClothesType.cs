namespace SortingClothes
{
    /// <summary>
    /// 衣服的状态
    /// </summary>
    public enum ClothesType
    {
        开始叠衣服,
    }
}
