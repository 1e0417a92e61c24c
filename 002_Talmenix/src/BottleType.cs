/*
 * Bottle kinds; 空 comes first, so it is the default 0.
 */
using UnityEngine;

public enum BottleType
{
    空,//没有
    瓶子1,
    瓶子2,
    瓶子3,
    瓶子4,

   
}
