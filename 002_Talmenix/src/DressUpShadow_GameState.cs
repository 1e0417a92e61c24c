/*
 * Stages of the shadow dress-up game, from Before to DressDownInBox.
 */
using UnityEngine;

public enum DressUpShadow_GameState
{
    Before,
    DressUP,
    After,
    DressDown,
    AfterDressDown,
    DressDownInBox
}
