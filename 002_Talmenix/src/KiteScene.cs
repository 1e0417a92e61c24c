public enum KiteScene
{
    /// <summary>
    /// Kite4_04 is 0, so an unset field selects it.
    /// </summary>
    Kite4_04,//全景
    Kite4_05,//中景
    Kite4_06,//近景
    Kite4_07,//奇奇近景
}
