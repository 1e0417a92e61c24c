/*
 * Packing choices: 空 at 0, then gift box, then bouquet.
 */
using UnityEngine;

public enum PackType 
{
    空,
    礼盒,
    花束,
}
