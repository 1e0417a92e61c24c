using UnityEngine;

namespace DraveTia
{
    /// <summary>
    /// A quadratic Bézier curve from three anchors: start, control, end.
    /// </summary>
    public class BezierCurve
    {
        private readonly Vector3[] _anchors;

        public BezierCurve(Vector3[] anchors)
        {
            _anchors = anchors;
        }

        public Vector3 GetVector(float t)
        {
            float u = 1 - t;
            return u * u * _anchors[0] + 2 * u * t * _anchors[1] + t * t * _anchors[2];
        }
    }
}
