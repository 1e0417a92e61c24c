/*
 * Special effects a cookie can carry; NoEfeect is default 0.
 */
using UnityEngine;

public enum CookieEffectType
{
    NoEfeect,
    AddTime,
    RowDelete,
    ColumnDelete,
    Bomb
}
