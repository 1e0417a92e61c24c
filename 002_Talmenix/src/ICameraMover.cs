/*
 * Implementers expose a read-only CameraPosition as a Vector3.
 */
using UnityEngine;

public interface ICameraMover
{
    Vector3 CameraPosition { get; }
}
