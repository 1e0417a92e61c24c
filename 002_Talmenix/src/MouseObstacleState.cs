/*
 * Mouse obstacle states: none, start, follow, hunt, end.
 */
using UnityEngine;

public enum MouseObstacleState
{
    none,
    start,
    follow,
    hunt,
    end,
}
