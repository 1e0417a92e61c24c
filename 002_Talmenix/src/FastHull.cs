/*
 * Every triangle owns its three vertices: AddTriangle appends fresh vertex and UV entries, so the
 * lists stay the same length and nothing is shared. The Mesh constructor copies a Unity mesh,
 * Split walks its triangles once and fills two new hulls, and GetMesh turns a hull back into a
 * Unity Mesh. A half can be split again because it is a full FastHull.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A mesh that cuts in two along a plane. Triangles on one side go whole to that side; a crossed triangle is split
/// where the plane hits its two crossed edges. With fillCut each half is closed by a fan over the cut.
/// </summary>
public class FastHull : IHull
{
    private readonly List<Vector3> _vertices = new List<Vector3>();
    private readonly List<Vector2> _uvs = new List<Vector2>();
    private readonly List<int> _triangles = new List<int>();

    private FastHull()
    {
    }

    public FastHull(Mesh mesh)
    {
        _vertices.AddRange(mesh.vertices);
        // UVs are copied only when there is one per vertex; otherwise each vertex gets a zero UV,
        // so every vertex index also indexes _uvs.
        _uvs.AddRange(mesh.uv.Length == mesh.vertices.Length ? mesh.uv : new Vector2[mesh.vertices.Length]);
        _triangles.AddRange(mesh.triangles);
    }

    public bool IsEmpty
    {
        get { return _triangles.Count == 0; }
    }

    public Mesh GetMesh()
    {
        var mesh = new Mesh();
        mesh.vertices = _vertices.ToArray();
        mesh.uv = _uvs.ToArray();
        mesh.triangles = _triangles.ToArray();
        // Because vertices are unshared, the recalculated normals give each triangle a flat face.
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }

    public void Split(Vector3 localPointOnPlane, Vector3 localPlaneNormal, bool fillCut,
        UvMapper uvMapper, out IHull resultA, out IHull resultB)
    {
        // GetSide is true only for points strictly on the normal's side, so a vertex lying on the
        // plane counts with B. Triangles whose vertices are all on the true side go to A.
        var plane = new Plane(localPlaneNormal, localPointOnPlane);
        var a = new FastHull();
        var b = new FastHull();
        var cut = new List<Vector3>();
        for (int t = 0; t < _triangles.Count; t += 3)
        {
            int[] index = { _triangles[t], _triangles[t + 1], _triangles[t + 2] };
            bool[] side = index.Select(i => plane.GetSide(_vertices[i])).ToArray();
            if (side[0] == side[1] && side[1] == side[2])
            {
                (side[0] ? a : b).AddTriangle(index.Select(i => _vertices[i]).ToArray(), index.Select(i => _uvs[i]).ToArray());
                continue;
            }
            // The vertex alone on its side comes first, so the order, and with it the facing, is kept.
            int lone = side[0] == side[1] ? 2 : side[0] == side[2] ? 1 : 0;
            // Rotating the indices keeps their cyclic order. For sides (true, true, false), lone
            // is 2, and i0, i1, i2 are index[2], index[0], index[1].
            int i0 = index[lone], i1 = index[(lone + 1) % 3], i2 = index[(lone + 2) % 3];
            EdgeHit hit1 = Hit(plane, new Edge(i0, i1));
            EdgeHit hit2 = Hit(plane, new Edge(i0, i2));
            Vector3 p1 = Vector3.Lerp(_vertices[i0], _vertices[i1], hit1.scalar);
            Vector3 p2 = Vector3.Lerp(_vertices[i0], _vertices[i2], hit2.scalar);
            Vector2 uv1 = Vector2.Lerp(_uvs[i0], _uvs[i1], hit1.scalar);
            Vector2 uv2 = Vector2.Lerp(_uvs[i0], _uvs[i2], hit2.scalar);
            // The lone vertex's side gets the small triangle. The other side gets the remaining
            // quad as two triangles that share p1 and the far corner i2.
            FastHull loneHull = side[lone] ? a : b;
            FastHull pairHull = side[lone] ? b : a;
            loneHull.AddTriangle(new[] { _vertices[i0], p1, p2 }, new[] { _uvs[i0], uv1, uv2 });
            pairHull.AddTriangle(new[] { p1, _vertices[i1], _vertices[i2] }, new[] { uv1, _uvs[i1], _uvs[i2] });
            pairHull.AddTriangle(new[] { p1, _vertices[i2], p2 }, new[] { uv1, _uvs[i2], uv2 });
            // Each crossed triangle adds its cut segment as one consecutive pair, and the fill
            // below reads the pairs two at a time.
            cut.Add(p1);
            cut.Add(p2);
        }
        if (fillCut && cut.Count > 0)
        {
            // The hub of the fan is the mean of all segment ends; a shared point is counted once
            // for each segment that uses it.
            Vector3 center = cut.Aggregate(Vector3.zero, (sum, p) => sum + p) / cut.Count;
            Vector2 centerUv = uvMapper != null ? uvMapper.Map(center, localPlaneNormal) : Vector2.zero;
            for (int i = 0; i < cut.Count; i += 2)
            {
                Vector3 s0 = cut[i], s1 = cut[i + 1];
                // A's cap faces against the normal, B's along it.
                if (Vector3.Dot(Vector3.Cross(s0 - center, s1 - center), localPlaneNormal) > 0)
                {
                    // After the swap, (center, s0, s1) winds so that its cross product points
                    // against the normal. B takes the reverse order so that it faces along the
                    // normal.
                    Vector3 s = s0;
                    s0 = s1;
                    s1 = s;
                }
                Vector2 uv0 = uvMapper != null ? uvMapper.Map(s0, localPlaneNormal) : Vector2.zero;
                Vector2 uv1 = uvMapper != null ? uvMapper.Map(s1, localPlaneNormal) : Vector2.zero;
                a.AddTriangle(new[] { center, s0, s1 }, new[] { centerUv, uv0, uv1 });
                b.AddTriangle(new[] { center, s1, s0 }, new[] { centerUv, uv1, uv0 });
            }
        }
        resultA = a;
        resultB = b;
    }

    private EdgeHit Hit(Plane plane, Edge edge)
    {
        float d0 = plane.GetDistanceToPoint(_vertices[edge.index0]);
        float d1 = plane.GetDistanceToPoint(_vertices[edge.index1]);
        // The two ends lie on opposite sides, so d0 - d1 is never zero. With d0 = 2 and d1 = -1,
        // the hit is 2/3 of the way from i0.
        return new EdgeHit { scalar = d0 / (d0 - d1) };
    }

    private void AddTriangle(Vector3[] points, Vector2[] uvs)
    {
        for (int i = 0; i < 3; i++)
        {
            // The new index is the vertex count before the append, so each call adds three
            // vertices and one triangle.
            _triangles.Add(_vertices.Count);
            _vertices.Add(points[i]);
            _uvs.Add(uvs[i]);
        }
    }
}
