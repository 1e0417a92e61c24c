/*
 * Dress-up slots, a second numbered set, then CloseBox at 8.
 */
using UnityEngine;

public enum DressUpShadow_State
{
    Hand,
    Neck,
    Eye,
    Mouth,
    Hand01,
    Neck01,
    Eye01,
    Mouth01,
    CloseBox
}
