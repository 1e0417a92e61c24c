// Stand-in for the Unity engine (UnityEngine): components that keep the state the code sets (camera, colliders and
// raycasts, renderers, materials, textures, sprites, animator, audio, particles) so that the host and tests can read it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's scene components by keeping the values the code sets and by working out the
    /// few results the code reads back. Colliders give axis-aligned boxes from their transform, or
    /// from a renderer or mesh. Physics and Physics2D test rays against those boxes for every
    /// collider that Object.FindObjectsOfType finds. Camera maps between screen, viewport and world
    /// using Screen's size and its own transform. Materials, textures, meshes and audio keep their
    /// data in memory and never reach a GPU or sound device.
    /// </summary>
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public DepthTextureMode depthTextureMode;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }
        /// <summary>
        /// Always the whole Screen size here, ignoring rect and targetTexture, both of which Unity
        /// takes into account.
        /// </summary>
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public static Camera main
        {
            get
            {
                var cams = Object.FindObjectsOfType<Camera>();
                // When no camera is tagged MainCamera, this falls back to the first camera found,
                // whereas Unity gives null.
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }

        float HalfHeight(float distance) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance; }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z);
            var local = new Vector3((p.x / pixelWidth - 0.5f) * 2f * h * aspect, (p.y / pixelHeight - 0.5f) * 2f * h, p.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float h = HalfHeight(local.z);
            if (Mathf.Abs(h) < 1E-8f) h = 1E-8f;
            return new Vector3((local.x / (2f * h * aspect) + 0.5f) * pixelWidth, (local.y / (2f * h) + 0.5f) * pixelHeight, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z)); }
        public Vector3 WorldToViewportPoint(Vector3 w) { Vector3 s = WorldToScreenPoint(w); return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }
        public Ray ScreenPointToRay(Vector3 p)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }
        public Ray ViewportPointToRay(Vector3 p) { return ScreenPointToRay(new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z)); }
        public void Render() { }
    }

    public class Collider : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        /// <summary>
        /// Every collider is treated as an axis-aligned box here, so raycasts hit the box and not
        /// the true capsule, sphere or mesh shape.
        /// </summary>
        public virtual Bounds bounds
        {
            get
            {
                var r = GetComponent<Renderer>();
                return r != null ? r.bounds : new Bounds(transform.position, Abs(transform.lossyScale));
            }
        }
        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
        public Vector3 ClosestPoint(Vector3 p) { return bounds.ClosestPoint(p); }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            // The normal is always the reverse of the ray direction here, not the surface normal
            // that Unity reports.
            hitInfo = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
            return true;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(transform.lossyScale, size))); } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public override Bounds bounds { get { Vector3 s = Abs(transform.lossyScale); return new Bounds(transform.TransformPoint(center), Vector3.one * 2f * radius * Mathf.Max(s.x, s.y, s.z)); } }
    }
    /// <summary>
    /// These have no bounds override, so their radius, height and points do not change what a
    /// raycast hits; only the transform's scale box counts.
    /// </summary>
    public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; }
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        public bool convex;
        public override Bounds bounds
        {
            get
            {
                if (sharedMesh == null || sharedMesh.vertices.Length == 0) return base.bounds;
                var b = new Bounds(transform.TransformPoint(sharedMesh.vertices[0]), Vector3.zero);
                foreach (Vector3 v in sharedMesh.vertices) b.Encapsulate(transform.TransformPoint(v));
                return b;
            }
        }
    }
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public virtual Bounds bounds { get { return new Bounds(transform.TransformPoint(offset), Collider.Abs(transform.lossyScale)); } }
        public bool OverlapPoint(Vector2 point) { Bounds b = bounds; return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y; }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(offset), Collider.Abs(Vector3.Scale(transform.lossyScale, new Vector3(size.x, size.y, 1f)))); } }
    }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
    /// <summary>
    /// Nothing is simulated here: velocity never moves the transform, and useGravity, drag and
    /// constraints have no effect.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true, detectCollisions = true;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Acceleration is divided by mass here, just like Force, whereas Unity applies
        /// Acceleration regardless of mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1f) : force * Time.fixedDeltaTime / mass; }
        public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime / mass; }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { velocity = angularVelocity = Vector3.zero; }
        public void WakeUp() { }
    }
    [RequireComponent(typeof(Rigidbody))]
    public class Joint : Component { public Rigidbody connectedBody; public float breakForce = Mathf.Infinity; }
    public class FixedJoint : Joint { }
    public class HingeJoint : Joint { }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f, mass = 1f;
        public bool isKinematic;
        /// <summary>
        /// Adds force divided by mass to velocity at once, with no time step, unlike Unity's
        /// default Force mode, which applies the force over time.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force / mass; }
    }
    public class Collision { public Collider collider; public GameObject gameObject { get { return collider?.gameObject; } } public Transform transform { get { return collider?.transform; } } }
    public class Collision2D { public Collider2D collider; public GameObject gameObject { get { return collider?.gameObject; } } }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector2 textureCoord { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider?.transform; } }
        public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
    }
    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider?.transform; } }
        public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
    }

    /// <summary>Raycasts against the colliders' bounds.</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out RaycastHit h, maxDistance)) hits.Add(h);
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray) { return RaycastAll(ray).Length > 0; }
        public static bool Raycast(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance).Length > 0; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask).Length > 0; }
    }
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, Mathf.Infinity); }
        /// <summary>
        /// The distance is ignored here, and the first matching collider in find order is returned
        /// rather than the nearest one. point is always the origin and distance is always 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            var ray = new Ray(new Vector3(origin.x, origin.y, -1000f), direction.sqrMagnitude > 0f ? (Vector3)direction : Vector3.forward);
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                Bounds b = c.bounds;
                b.extents = new Vector3(b.extents.x, b.extents.y, 10000f);
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && (direction.sqrMagnitude == 0f ? c.OverlapPoint(origin) : b.IntersectRay(ray)))
                    return new RaycastHit2D { collider = c, point = origin };
            }
            return new RaycastHit2D();
        }
        public static Collider2D OverlapPoint(Vector2 point) { return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.OverlapPoint(point)); }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader named as asked here, while Unity gives null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { return Animator.StringToHash(name); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 2000;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Material"; }
        public Material(Material source) { shader = source.shader; name = source.name; foreach (var p in source.props) props[p.Key] = p.Value; }
        internal Material() { name = "Material"; }
        T Get<T>(string key, T dflt) { return props.TryGetValue(key, out object v) && v is T t ? t : dflt; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        /// <summary>
        /// Stored under its own key, so SetTextureScale("_MainTex") is not seen here, unlike Unity,
        /// where both refer to the same scale.
        /// </summary>
        public Vector2 mainTextureScale { get { return Get("_MainTex_ST", Vector2.one); } set { props["_MainTex_ST"] = value; } }
        /// <summary>
        /// Always true here, whatever the shader, while Unity checks whether the shader has the
        /// property.
        /// </summary>
        public bool HasProperty(string name) { return true; }
        public void SetColor(string name, Color value) { props[name] = value; }
        /// <summary>
        /// Id-keyed properties are stored apart from name-keyed ones. A value set by PropertyToID
        /// id therefore cannot be read by name, and the reverse holds too, unlike Unity.
        /// </summary>
        public void SetColor(int id, Color value) { props["#" + id] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public Color GetColor(int id) { return Get("#" + id, Color.white); }
        public void SetFloat(string name, float value) { props[name] = value; }
        public void SetFloat(int id, float value) { props["#" + id] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int id) { return Get("#" + id, 0f); }
        public void SetInt(string name, int value) { props[name] = (float)value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetVector(string name, Vector4 value) { props[name] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public void SetTexture(int id, Texture value) { props["#" + id] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTextureOffset(string name, Vector2 value) { props[name + "_Offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_Offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { props[name + "_Scale"] = value; }
        public bool SetPass(int pass) { return true; }
        public void EnableKeyword(string keyword) { props["kw:" + keyword] = true; }
        public void DisableKeyword(string keyword) { props.Remove("kw:" + keyword); }
    }

    public class Renderer : Component
    {
        bool on = true;
        Material[] mats = { new Material() };
        public bool enabled { get { return on; } set { on = value; } }
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public bool receiveShadows = true;
        /// <summary>
        /// Means enabled and active here, not seen by any camera, which is what Unity's isVisible
        /// reports.
        /// </summary>
        public bool isVisible { get { return on && gameObject.activeInHierarchy; } }
        /// <summary>
        /// Returns the shared instance here, unlike Unity, which makes a copy of the material for
        /// this renderer on first access.
        /// </summary>
        public Material material { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        /// <summary>
        /// Hands out the stored array itself, so changes to its elements reach the renderer, unlike
        /// Unity's getter, which returns a copy.
        /// </summary>
        public Material[] materials { get { return mats; } set { mats = value ?? new Material[0]; } }
        public Material[] sharedMaterials { get { return mats; } set { materials = value; } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Collider.Abs(transform.lossyScale)); } }
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
    }
    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
        public Transform rootBone;
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
        public float GetBlendShapeWeight(int index) { return weights.TryGetValue(index, out float w) ? w : 0f; }
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) { mesh.vertices = sharedMesh.vertices; mesh.triangles = sharedMesh.triangles; } }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];   // a new line renderer has two points, as the engine's
        public bool useWorldSpace = true, loop;
        public float startWidth = 1f, endWidth = 1f, widthMultiplier = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
        [Obsolete] public void SetVertexCount(int count) { positionCount = count; }
        [Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        [Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
        public int GetPositions(Vector3[] positions) { Array.Copy(points, positions, Math.Min(points.Length, positions.Length)); return points.Length; }
    }
    public class TrailRenderer : Renderer { public float time = 5f; public bool emitting = true; public void Clear() { } }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; public int fontSize; public float characterSize = 1f; public TextAnchor anchor; }
    public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; public float range = 10f; }
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1f; public static bool pause { get; set; } }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Vector2[] uv2 = new Vector2[0];
        public Vector4[] tangents = new Vector4[0];
        public Color[] colors = new Color[0];
        public int[] triangles = new int[0];
        public int subMeshCount = 1;
        public int vertexCount { get { return vertices.Length; } }
        /// <summary>
        /// No blend shapes exist in this stub, so GetBlendShapeIndex always gives -1.
        /// </summary>
        public int blendShapeCount { get { return 0; } }
        public int GetBlendShapeIndex(string blendShapeName) { return -1; }
        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds();
                var b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(v);
                return b;
            }
        }
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
        public void SetVertices(List<Vector3> v) { vertices = v.ToArray(); }
        public void SetTriangles(int[] t, int submesh) { triangles = t; }
        public void SetTriangles(List<int> t, int submesh) { triangles = t.ToArray(); }
        public int[] GetTriangles(int submesh) { return triangles; }
        public void SetUVs(int channel, List<Vector2> u) { uv = u.ToArray(); }
        public void RecalculateBounds() { }
        public void RecalculateNormals()
        {
            var n = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                Vector3 f = Vector3.Cross(vertices[triangles[i + 1]] - vertices[triangles[i]], vertices[triangles[i + 2]] - vertices[triangles[i]]);
                n[triangles[i]] += f; n[triangles[i + 1]] += f; n[triangles[i + 2]] += f;
            }
            normals = n.Select(v => v.normalized).ToArray();
        }
        public void RecalculateTangents() { }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLongerReadable) { }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
    }
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = Enumerable.Repeat(Color.white, width * height).ToArray(); }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        internal Texture2D() : this(2, 2) { }
        public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }
        public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        /// <summary>
        /// Reads the nearest pixel here, with no filtering between pixels and no wrapping of u or
        /// v.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * width), (int)(v * height)); }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        public void SetPixels(int x, int y, int w, int h, Color[] colors) { for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]); }
        public Color32[] GetPixels32() { return pixels.Select(c => (Color32)c).ToArray(); }
        public void SetPixels32(Color32[] colors) { pixels = colors.Select(c => (Color)c).ToArray(); }
        public void SetPixels32(int x, int y, int w, int h, Color32[] colors) { SetPixels(x, y, w, h, colors.Select(c => (Color)c).ToArray()); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        /// <summary>
        /// Reads nothing here, so the texture keeps its pixels, unlike Unity, which copies from the
        /// active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = Enumerable.Repeat(Color.white, w * h).ToArray(); return true; }
        /// <summary>
        /// Returns the raw RGBA bytes, four per pixel, with no PNG header or compression.
        /// </summary>
        public byte[] EncodeToPNG() { return pixels.SelectMany(c => { Color32 k = c; return new[] { k.r, k.g, k.b, k.a }; }).ToArray(); }
        /// <summary>
        /// Decodes nothing here and leaves the size and pixels as they were. It returns true for
        /// any non-empty data.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
        public static RenderTexture active { get; set; }
        public bool useMipMap { get; set; }
        public bool isPowerOfTwo { get; set; }
        public static RenderTexture GetTemporary(int width, int height, int depth = 0) { return new RenderTexture(width, height, depth); }
        public static void ReleaseTemporary(RenderTexture temp) { }
        public bool Create() { return true; }
        public void Release() { }
        public bool IsCreated() { return true; }
    }
    public struct WebCamDevice { public string name { get; internal set; } public bool isFrontFacing { get; internal set; } }
    // this machine has no camera: no devices, and a texture that never gets a picture
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public string deviceName { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public Color32[] GetPixels32() { return new Color32[width * height]; }
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        /// <summary>
        /// Always centered on zero here, ignoring the pivot that Unity uses to place the bounds.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
        internal Sprite() { texture = new Texture2D(2, 2); rect = new Rect(0, 0, 2, 2); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "Sprite" };
        }
    }

    public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
    public struct GradientAlphaKey { public float alpha, time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        public void SetKeys(GradientColorKey[] c, GradientAlphaKey[] a) { colorKeys = c; alphaKeys = a; }
        public Color Evaluate(float t)
        {
            Color c = Color.white;
            for (int i = 0; i < colorKeys.Length; i++)
            {
                if (t <= colorKeys[i].time || i == colorKeys.Length - 1) { c = i == 0 ? colorKeys[0].color : Color.Lerp(colorKeys[i - 1].color, colorKeys[i].color, Mathf.InverseLerp(colorKeys[i - 1].time, colorKeys[i].time, t)); break; }
            }
            float a = 1f;
            for (int i = 0; i < alphaKeys.Length; i++)
            {
                if (t <= alphaKeys[i].time || i == alphaKeys.Length - 1) { a = i == 0 ? alphaKeys[0].alpha : Mathf.Lerp(alphaKeys[i - 1].alpha, alphaKeys[i].alpha, Mathf.InverseLerp(alphaKeys[i - 1].time, alphaKeys[i].time, t)); break; }
            }
            c.a = a;
            return c;
        }
    }
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public static AnimationCurve Linear(float ts, float vs, float te, float ve) { return new AnimationCurve(new Keyframe(ts, vs), new Keyframe(te, ve)); }
        /// <summary>
        /// Gives the same straight line as Linear here, with no easing at either end.
        /// </summary>
        public static AnimationCurve EaseInOut(float ts, float vs, float te, float ve) { return Linear(ts, vs, te, ve); }
        /// <summary>
        /// Interpolates straight between keys and ignores tangents, unlike Unity's curve
        /// evaluation, which uses them.
        /// </summary>
        public float Evaluate(float t)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time) return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
            return keys[keys.Length - 1].value;
        }
    }
    public struct Keyframe { public float time, value; public Keyframe(float time, float value) { this.time = time; this.value = value; } }

    public sealed class AudioClip : Object
    {
        float[] data;
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public int samples { get { return data.Length / Math.Max(1, channels); } }
        public float length { get { return (float)samples / frequency; } }
        internal AudioClip() { data = new float[44100]; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }
        public bool SetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(buffer, 0, data, offsetSamples * channels, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }
        public bool UnloadAudioData() { return true; }
        public bool LoadAudioData() { return true; }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public class AudioSource : Behaviour
    {
        public AudioRolloffMode rolloffMode;
        public float minDistance = 1f, maxDistance = 500f;
        float startedAt = float.NegativeInfinity;
        bool playing, paused;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend, panStereo;
        public bool loop, mute, playOnAwake = true, ignoreListenerPause;
        public int priority = 128;
        public float time { get { return playing && clip != null ? Mathf.Repeat(Time.time - startedAt, Mathf.Max(clip.length, 1E-4f)) : 0f; } set { startedAt = Time.time - value; } }
        public bool isPlaying
        {
            get
            {
                if (!playing || paused || clip == null) return playing && !paused && clip != null;
                if (!loop && Time.time - startedAt >= clip.length) playing = false;
                return playing;
            }
        }
        public void Play() { PlayDelayed(0f); }
        public void Play(ulong delay) { PlayDelayed(delay / 44100f); }
        public void PlayDelayed(float delay)
        {
            if (clip == null) return;
            playing = true; paused = false;
            startedAt = Time.time + Mathf.Max(0f, delay);
            Player.Tell("clip played: " + clip.name + (loop ? " (loop)" : "") + " on " + name);
        }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        /// <summary>
        /// Only reports the clip and does not set isPlaying, unlike Unity, where a playing one-shot
        /// makes isPlaying true.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) Player.Tell("clip played: " + c.name + " on " + name); }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { if (c != null) Player.Tell("clip played: " + c.name); }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
    }
}
