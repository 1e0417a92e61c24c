/*
 * Progress of shadow collecting, with NotStart as the default.
 */
using UnityEngine;

public enum CollectShadowState
{
    NotStart,
    CollectFist,
    CollectEnd
}
