/*
 * Callback type receiving a rotation and a position for a move.
 */
using UnityEngine;

internal delegate void MoveToDelegate(Quaternion quaternion , Vector3 vector3);
