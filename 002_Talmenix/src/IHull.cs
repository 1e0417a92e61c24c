/*
 * Hull contract: report emptiness, build a Mesh, and split by a plane into two hulls.
 */
using UnityEngine;

    public interface IHull
    {
        bool IsEmpty { get; }
        Mesh GetMesh();
        void Split(Vector3 localPointOnPlane, Vector3 localPlaneNormal, bool fillCut,
            UvMapper uvMapper, out IHull resultA, out IHull resultB);
    }
