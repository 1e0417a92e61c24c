/*
 * Filler flower kinds; 空 is last here, with value 4.
 */
using UnityEngine;

public enum Otherflower
{
   满天星,
   黄莺草,
   薰衣草,
   情人草,
   空
}
