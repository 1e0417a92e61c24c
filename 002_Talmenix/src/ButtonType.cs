/*
 * Two button kinds, 返回 at 0 and 确定 at 1.
 */
using UnityEngine;

public enum ButtonType
{
    返回, 确定
}
