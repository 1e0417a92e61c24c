/*
 * Ribbon kinds; here 空 is last, so its value is 4.
 */
using UnityEngine;

public enum BowknoteType
{
    hongsidai,
    huangsidai,
    zisidai,
    lvsidai,
    空
}
