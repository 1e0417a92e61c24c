/*
 * Bedroom camera states: standing still or moving between named room targets.
 */
using UnityEngine;
public enum BedRoom_CameraState
{
    Stay,//待机
    StayInQiQi,
    MoveToChest,
    MoveToPhenakistiScope,
    MoveBackToCenter,
    MoveBackToDoor,
    MoveToBearDoll,
    MoveBackToChest,
    MoveBackToCenterFromQiQi
}
