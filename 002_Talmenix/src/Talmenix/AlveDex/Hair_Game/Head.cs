using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// A head's hair as one mesh. Each NewHairBase under the head owns vertCount vertices from its offset and writes
    /// their positions, uvs and colours into these buffers; the mesh takes them, in the head's space, every frame.
    /// </summary>
    [RequireComponent(typeof(MeshFilter))]
    public class Head : MonoBehaviour
    {
        [Header("每挫头发的顶点数")]
        public int vertCount = 16;
        public Vector3[] vertices;
        public Vector2[] uvs;
        public Color[] colors;

        private NewHairBase[] _hairs;
        private Mesh _mesh;

        /// <summary>
        /// 进入时初始化头发
        /// </summary>
        public void Enter1InitHead()
        {
            _hairs = GetComponentsInChildren<NewHairBase>(true);
            vertices = new Vector3[_hairs.Length * vertCount];
            uvs = new Vector2[vertices.Length];
            colors = new Color[vertices.Length];
            var triangles = new List<int>();
            for (int h = 0; h < _hairs.Length; h++)
            {
                NewHairBase hair = _hairs[h];
                hair.head = this;
                hair.offset = h * vertCount;
                hair.vertCount = vertCount;
                hair.Init();
                hair.InitColors();
                hair.UpdatePositions();
                hair.UpdateColors();
                // Two triangles for each pair of vertex pairs along the strand.
                for (int i = 0; i + 3 < vertCount; i += 2)
                {
                    int o = hair.offset + i;
                    triangles.AddRange(new[] { o, o + 1, o + 2, o + 2, o + 1, o + 3 });
                }
            }
            _mesh = new Mesh();
            _mesh.vertices = vertices;
            _mesh.triangles = triangles.ToArray();
            GetComponent<MeshFilter>().mesh = _mesh;
        }

        void LateUpdate()
        {
            if (_mesh == null)
                return;
            var meshVertices = new Vector3[vertices.Length];
            for (int h = 0; h < _hairs.Length; h++)
            {
                Transform hair = _hairs[h].transform;
                for (int i = 0; i < vertCount; i++)
                {
                    int v = _hairs[h].offset + i;
                    meshVertices[v] = transform.InverseTransformPoint(hair.TransformPoint(vertices[v]));
                }
            }
            _mesh.vertices = meshVertices;
            _mesh.uv = uvs;
            _mesh.colors = colors;
        }
    }
}
