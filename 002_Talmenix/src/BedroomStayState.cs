/*
 * Bedroom idle sub-states; only one member, LightLamp, with value 0.
 */
using UnityEngine;

public enum BedroomStayState
{
    LightLamp
}
