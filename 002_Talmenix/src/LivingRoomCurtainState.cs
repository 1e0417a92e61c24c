/*
 * Living-room curtain states, with or without a shadow showing.
 */
using UnityEngine;


public enum LivingRoomCurtainState
{
    NoShadow,
    ShowShadow,
    Open,
    OpenNoShadow,
}
