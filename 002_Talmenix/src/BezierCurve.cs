using UnityEngine;

/// <summary>
/// A Bézier curve through its control points, which are children-relative points of this object.
/// </summary>
public class BezierCurve : MonoBehaviour
{
    public Vector3[] points = new Vector3[0];

    /// <summary>
    /// The point of the curve at t from 0 (the first control point) to 1 (the last), in world space.
    /// </summary>
    public Vector3 GetPointAt(float t)
    {
        t = Mathf.Clamp01(t);
        var work = new Vector3[points.Length];
        for (int i = 0; i < points.Length; i++)
            work[i] = transform.TransformPoint(points[i]);
        for (int n = work.Length - 1; n > 0; n--)
            for (int i = 0; i < n; i++)
                work[i] = Vector3.LerpUnclamped(work[i], work[i + 1], t);
        return work.Length == 0 ? transform.position : work[0];
    }
}
