namespace SortingClothes
{
    /// <summary>
    /// QiQi's parts in the sorting game, in the order the game plays them.
    /// </summary>
    public enum QIQIType
    {
        入场,
        开场白,
        开始叠衣服,
        叠衣服完成,
        去衣柜,
        到衣柜,
        去主场景,
    }
}
