/*
 * Load transition styles; NULL is 0, then door shut, open, stay.
 */
using UnityEngine;

public enum Load_Style
{
    NULL,
    ShutDoor,
    OpenDoor,
    StayDoor
}
