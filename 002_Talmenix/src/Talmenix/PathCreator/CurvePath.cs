using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.PathCreator
{
    /// <summary>
    /// A path through points in this object's space; a segment marked Bézier bends through the start control point of
    /// its first point and the end control point of its second.
    /// </summary>
    public class CurvePath : MonoBehaviour
    {
        /// <summary>
        /// How a point's two control points move together when one is dragged.
        /// </summary>
        public enum PointMode
        {
            Free,
            Aligned,
        }

        public List<Vector3> points = new List<Vector3>();
        public List<bool> isBezier = new List<bool>();
        public List<Vector3> startControlPoints = new List<Vector3>();
        public List<Vector3> endControlPoints = new List<Vector3>();

        /// <summary>
        /// The point at t from 0 to 1 along the path, each segment taking an equal share of t, in world space.
        /// </summary>
        public Vector3 GetPoint(float t)
        {
            if (points.Count == 0)
                return transform.position;
            if (points.Count == 1)
                return transform.TransformPoint(points[0]);
            float scaled = Mathf.Clamp01(t) * (points.Count - 1);
            int i = Mathf.Min(Mathf.FloorToInt(scaled), points.Count - 2);
            float u = scaled - i;
            Vector3 a = points[i], b = points[i + 1];
            Vector3 p;
            if (i < isBezier.Count && isBezier[i])
            {
                Vector3 c0 = startControlPoints[i], c1 = endControlPoints[i + 1];
                float v = 1 - u;
                p = v * v * v * a + 3 * v * v * u * c0 + 3 * v * u * u * c1 + u * u * u * b;
            }
            else
            {
                p = Vector3.LerpUnclamped(a, b, u);
            }
            return transform.TransformPoint(p);
        }
    }
}
