/*
 * Holds a segment's two endpoints and a control point; CalculateDir derives a rotation along each
 * leg, and IsStraight compares them.
 */
using UnityEngine;

public struct BezierLineSegment
{
    public Vector3 fromPoint;
    public Vector3 toPoint;
    public Vector3 controlPoint;
    public Quaternion fromDir;
    public Quaternion toDir;
    public void CalculateDir()
    {
        fromDir = Quaternion.FromToRotation(Vector3.forward, controlPoint - fromPoint);
        toDir = Quaternion.FromToRotation(Vector3.forward, toPoint - controlPoint);
    }

    /// <summary>
    /// Only meaningful after CalculateDir has filled both rotations.
    /// </summary>
    public bool IsStraight()
    {
        return fromDir == toDir;
    }
}
