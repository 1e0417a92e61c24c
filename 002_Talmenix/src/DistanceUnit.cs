/*
 * Units a distance can be expressed in; Pixels is the default.
 */
using UnityEngine;

public enum DistanceUnit
{
    Pixels,
    Inches,
    Centimeters
}
