/*
 * Four bouquet colours; bouquetPink is first and so the default.
 */
using UnityEngine;

public enum BouquetColor
{
    bouquetPink,
    bouquetBlue,
    bouquetGreen,
    bouquetPurple,

}
