/*
 * Two Caidan actions: ShowMask is 0, LoadWhiteAnima is 1.
 */
using UnityEngine;

public enum CaidanType
{
    ShowMask,
    LoadWhiteAnima
}
