// Stand-in for the Unity engine (UnityEngine, UnityEngine.Networking, UnityEngine.AI, UnityEngine.Assertions): WWW and
// UnityWebRequest read local files only (this machine has no network), asset bundles hand out blank placeholders,
// NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's download, asset bundle, navigation and assertion classes, and each of them
    /// finishes its work within the call that starts it.
    /// </summary>
    [Obsolete]
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return new Texture2D(2, 2) { name = url }; } }
        public AssetBundle assetBundle { get { return error == null ? new AssetBundle { name = Path.GetFileName(url) } : null; } }
        public override bool keepWaiting { get { return false; } }
        public WWW(string url)
        {
            this.url = url;
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path))
            {
                bytes = File.ReadAllBytes(path);
                responseHeaders["STATUS"] = "HTTP/1.1 200 OK";
                responseHeaders["CONTENT-LENGTH"] = bytes.Length.ToString();
            }
            else error = "Cannot connect to destination host";
        }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type) { return Placeholder.Held(name, type, true) ?? Placeholder.Make(type, name); }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(GameObject)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return new AssetBundleRequest { asset = LoadAsset<T>(name) }; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public string[] GetAllScenePaths() { return new string[0]; }
        public void Unload(bool unloadAllLoadedObjects) { }
        // the bundles' contents are the engine's: a bundle hands out blank placeholders named after each asset
        public static AssetBundle LoadFromFile(string path) { return new AssetBundle { name = Path.GetFileName(path) }; }
        public static AssetBundle LoadFromMemory(byte[] binary) { return binary != null ? new AssetBundle { name = "memory" } : null; }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) }; }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { }
    }
    public class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
    public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler { public byte[] data { get; internal set; } = new byte[0]; public string text { get { return System.Text.Encoding.UTF8.GetString(data); } } }
    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get { return error != null; } }
        /// <summary>
        /// A missing file gives a network error with responseCode left at 0, so isHttpError is
        /// never true; Unity sets it for HTTP status codes of 400 and above.
        /// </summary>
        public bool isHttpError { get { return false; } }
        public long responseCode { get; private set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }
        public AsyncOperation SendWebRequest()
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) { downloadHandler.data = File.ReadAllBytes(path); responseCode = 200; }
            else error = "Cannot connect to destination host";
            isDone = true;
            return new AsyncOperation();
        }
        public void Dispose() { }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at its speed, a step each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> agents = new List<NavMeshAgent>();
        static NavMeshAgent()
        {
            Player.AddUpdater(() => { foreach (var a in agents.ToArray()) if (a) a.Step(); else agents.Remove(a); });
            Player.AddResetter(() => agents.Clear());
        }
        Vector3 destination;
        bool moving;
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f;
        public bool isStopped, updateRotation = true, autoBraking = true;
        public bool hasPath { get { return moving; } }
        public bool pathPending { get { return false; } }
        public bool isOnNavMesh { get { return true; } }
        public Vector3 destinationPoint { get { return destination; } }
        public float remainingDistance { get { return moving ? Vector3.Distance(transform.position, destination) : 0f; } }
        public Vector3 velocity { get; set; }
        public Vector3 desiredVelocity { get { return moving && !isStopped ? (destination - transform.position).normalized * speed : Vector3.zero; } }
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            if (!agents.Contains(this)) agents.Add(this);
            return true;
        }
        public void ResetPath() { moving = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 p) { transform.position = p; moving = false; velocity = Vector3.zero; return true; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        void Step()
        {
            if (!moving || isStopped || !enabled || !gameObject.activeInHierarchy) { velocity = Vector3.zero; return; }
            Vector3 before = transform.position;
            transform.position = Vector3.MoveTowards(before, destination, speed * Time.deltaTime);
            velocity = Time.deltaTime > 0f ? (transform.position - before) / Time.deltaTime : Vector3.zero;
            // The rotation snaps to face the direction of motion and acceleration is never
            // applied; Unity turns at angularSpeed and speeds up at acceleration.
            if (updateRotation && velocity.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(new Vector3(velocity.x, 0f, velocity.z).sqrMagnitude > 0f ? new Vector3(velocity.x, 0f, velocity.z) : velocity);
            if (Vector3.Distance(transform.position, destination) <= Mathf.Max(stoppingDistance, 1E-3f)) moving = false;
        }
    }
}

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception { public AssertionException(string message) : base(message) { } }
    public static class Assert
    {
        /// <summary>
        /// A failed check always throws here; in Unity it is logged as an error unless
        /// Assert.raiseExceptions is set, and the calls are compiled out of builds without
        /// UNITY_ASSERTIONS.
        /// </summary>
        public static void IsTrue(bool condition, string message = null) { if (!condition) throw new AssertionException(message ?? "Assertion failure. Value was False"); }
        public static void IsFalse(bool condition, string message = null) { IsTrue(!condition, message); }
        public static void IsNotNull(object value, string message = null) { if (value == null || (value is Object o && !o)) throw new AssertionException(message ?? "Assertion failure. Value was Null"); }
        public static void IsNull(object value, string message = null) { if (value != null && !(value is Object o && !o)) throw new AssertionException(message ?? "Assertion failure. Value was not Null"); }
        public static void AreEqual<T>(T expected, T actual, string message = null) { if (!Equals(expected, actual)) throw new AssertionException(message ?? "Assertion failure. Values are not equal."); }
    }
}
