/*
 * States of the JingxiaHe obstacle, from none through Open to End.
 */
using UnityEngine;

public enum JingxiaHeObstacleState
{
    none,
    idle,
    Open,
    Jinbi,
    YouLing,
    HuDie,
    End
}
