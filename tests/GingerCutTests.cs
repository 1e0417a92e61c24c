using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The ginger slicer: a plane cuts the mesh in two closed halves.</summary>
    public class GingerCutTests
    {
        public GingerCutTests()
        {
            Player.Reset();
        }

        static Mesh Box()
        {
            var mesh = new Mesh();
            mesh.vertices = Enumerable.Range(0, 8).Select(i => new Vector3(i & 1, (i >> 1) & 1, (i >> 2) & 1) - new Vector3(0.5f, 0.5f, 0.5f)).ToArray();
            mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
            return mesh;
        }

        [Fact]
        public void APlaneCutsTheGingerIntoTwoClosedPiecesOnItsTwoSides()
        {
            var ginger = new GameObject("生姜", typeof(MeshFilter));
            ginger.transform.position = new Vector3(10, 0, 0);
            ginger.GetComponent<MeshFilter>().mesh = Box();
            ginger.AddComponent<ShatterTool>();

            var pieces = ginger.GetComponent<ShatterTool>().Split(new[] { new Plane(Vector3.right, new Vector3(10.2f, 0, 0)) });
            Player.Frame();
            Assert.False(ginger);
            Assert.Equal(2, pieces.Length);
            var right = pieces[0].GetComponent<MeshFilter>().mesh.vertices;
            var left = pieces[1].GetComponent<MeshFilter>().mesh.vertices;
            Assert.All(right, v => Assert.True(v.x >= 0.2f - 1e-4f));
            Assert.All(left, v => Assert.True(v.x <= 0.2f + 1e-4f));
            Assert.Equal(-0.5f, left.Min(v => v.x), 4);
            Assert.Equal(0.5f, right.Max(v => v.x), 4);
            // Each half is closed by its cap: the cut face lies on the plane.
            foreach (var piece in pieces)
            {
                var mesh = piece.GetComponent<MeshFilter>().mesh;
                Assert.Contains(Enumerable.Range(0, mesh.triangles.Length / 3), t =>
                    Enumerable.Range(0, 3).All(k => Mathf.Abs(mesh.vertices[mesh.triangles[t * 3 + k]].x - 0.2f) < 1e-4f));
            }
            Assert.Equal(new Vector3(10, 0, 0), pieces[1].transform.position);

            var thinner = pieces[0].GetComponent<ShatterTool>().Split(new[] { new Plane(Vector3.right, new Vector3(10.4f, 0, 0)) });
            Assert.Equal(2, thinner.Length);
        }
    }
}
