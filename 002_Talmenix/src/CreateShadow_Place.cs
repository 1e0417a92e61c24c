/*
 * Spots where a shadow can be created, plus its Initial place.
 */
using UnityEngine;

public enum CreateShadow_Place
{
    Up,
    LeftUP,
    LeftDown,
    RightUp,
    RightDown,
    Initial
}
