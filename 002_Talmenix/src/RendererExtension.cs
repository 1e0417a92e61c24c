/*
 * Extension helpers that project a renderer's world bounds to screen space, test those bounds
 * against a camera frustum, and test a ray against the renderer's mesh. Raycast moves each
 * triangle into world space and passes it to IntersectTriangle, which skips back faces by default.
 */
using UnityEngine;

public static class RendererExtension
{
    public static Rect GetScreenRect(this Renderer renderer, Camera camera)
    {
        Rect rect = new Rect();
        // Only the two bounds corners are projected; the depth component of WorldToScreenPoint is
        // dropped when the point becomes a Vector2 rect corner.
        rect.min = camera.WorldToScreenPoint (renderer.bounds.min);
        rect.max = camera.WorldToScreenPoint (renderer.bounds.max);
        return rect;
    }

    public static bool IsVisibleByCamera(this Renderer renderer, Camera camera)
    {
        // The test uses the axis-aligned world box, so a renderer counts as visible when any part
        // of that box is inside the frustum, even if the mesh is not.
        var planes = GeometryUtility.CalculateFrustumPlanes (camera);
        return GeometryUtility.TestPlanesAABB (planes, renderer.bounds);
    }

    public static bool Raycast(this Renderer renderer, Ray ray)
    {
        if (renderer.GetComponent<MeshFilter>() == null)
        {
            return false;
        }

        var mesh = renderer.GetComponent<MeshFilter>().mesh;


        var t = 0.0f;
        var u = 0.0f;
        var v = 0.0f;

        for (int i = 0; i < mesh.triangles.Length / 3; i++)
        {
            // Each vertex is scaled by lossyScale, rotated, then offset by position to reach world
            // space. The loop returns on the first triangle hit, not the nearest one.
            var v0 = renderer.transform.rotation * (Matrix4x4.Scale(renderer.transform.lossyScale) * mesh.vertices[mesh.triangles[i * 3]]) + renderer.transform.position;
            var v1 = renderer.transform.rotation * (Matrix4x4.Scale(renderer.transform.lossyScale) * mesh.vertices[mesh.triangles[i * 3 + 1]]) + renderer.transform.position;
            var v2 = renderer.transform.rotation * (Matrix4x4.Scale(renderer.transform.lossyScale) * mesh.vertices[mesh.triangles[i * 3 + 2]]) + renderer.transform.position;

            if (IntersectTriangle(ray, v0, v1, v2, ref t, ref u, ref v))
            {
                return true;
            }
        }

        return false;
    }

    /// 射线是否与三角形相交
    private static bool IntersectTriangle(Ray ray, Vector3 v0, Vector3 v1, Vector3 v2, ref float t, ref float u, ref float v, bool cullface = true)
    {
        // Möller–Trumbore test: u and v stay scaled by det while they are compared against it, and
        // are divided by det only once the hit is confirmed.
        Vector3 edge1 = v1 - v0;
        Vector3 edge2 = v2 - v0;

        var pvec = Vector3.Cross(ray.direction, edge2);

        // if the determinant is negative the triangle is backfacing
        // if the determinant is close to 0, the ray misses the triangle
        var det = Vector3.Dot(edge1, pvec);

        if (cullface)
        {
            // With culling on, a det under 0.0001 rejects both back faces and rays nearly parallel
            // to the triangle.
            if (det < 0.0001f)
            {
                return false;
            }
        }
        else
        {
            if (det > -0.0001f && det < 0.0001f)
            {
                return false;
            }
        }

        var tvec = ray.origin - v0;

        u = Vector3.Dot(tvec, pvec);

        if (u < 0 || u > det)
        {
            return false;
        }

        var qvec = Vector3.Cross(tvec, edge1);

        v = Vector3.Dot(ray.direction, qvec);

        if (v < 0 || u + v > det)
        {
            return false;
        }

        t = Vector3.Dot(edge2, qvec);

        var invDet = 1 / det;
        t *= invDet;
        u *= invDet;
        v *= invDet;

        // A negative t means the triangle lies behind the ray origin.
        if (t < 0)
        {
            return false;
        }

        return true;
    }
}
