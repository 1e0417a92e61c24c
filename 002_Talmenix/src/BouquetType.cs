/*
 * Bouquet kinds; 空 is first, taking value 0 as default.
 */
using UnityEngine;

public enum BouquetType
{
    空,//没有
    bouquetType1,
    bouquetType2,
    bouquetType3,
    bouquetType4,


}
