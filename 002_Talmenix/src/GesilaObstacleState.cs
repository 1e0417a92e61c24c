/*
 * States of the Gesila obstacle: none at 0, then five action states.
 */
using UnityEngine;

public enum GesilaObstacleState
{
    none,
    zhua,
    zhuaIdle,
    zhuaIdleClick,
    clickDown,
    tianDown,
}
