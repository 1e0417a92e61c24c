// Stand-in for the Unity engine (UnityEngine): Input (mouse, touches, keys) whose state the host sets between frames,
// and the blank placeholder assets that Resources hands out where no file is there.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Mouse0 = 323, Mouse1, Mouse2
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();
        static bool framePressed;

        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static bool multiTouchEnabled { get; set; }
        public static bool touchSupported { get { return true; } }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyDown(string key) { return Enum.TryParse(key, true, out KeyCode k) && GetKeyDown(k); }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || down.Any(d => d); } }
        public static bool anyKey { get { return keysHeld.Count > 0 || held.Any(d => d); } }
        public static float GetAxis(string axisName) { return 0f; }
        public static Vector3 acceleration { get { return new Vector3(0, 0, -1); } }

        // the host's side: what the player does before the next frame
        public static void SetMouse(Vector3 position) { mouse = position; }
        public static void PressMouse(int button) { held[button] = true; down[button] = true; framePressed = true; }
        public static void ReleaseMouse(int button) { held[button] = false; up[button] = true; framePressed = true; }
        public static void PressKey(KeyCode key) { keysDown.Add(key); keysHeld.Add(key); framePressed = true; }
        public static void SetTouches(params Touch[] touches) { touchList.Clear(); touchList.AddRange(touches); }
        /// <summary>The one finger of the host's pointer, where it is now and what it does. A finger's Began is seen by
        /// one frame, as on a device: what it does before that frame comes in the next one.</summary>
        public static void Finger(Vector2 position, TouchPhase phase)
        {
            Vector2 delta = touchList.Count > 0 && phase != TouchPhase.Began ? position - touchList[0].position : Vector2.zero;
            var touch = new Touch { position = position, deltaPosition = delta, phase = phase, tapCount = 1 };
            if (touchList.Count > 0 && touchList[0].phase == TouchPhase.Began && phase != TouchPhase.Began) afterBegan = touch;
            else SetTouches(touch);
        }
        static Touch? afterBegan;

        internal static void BeginFrame() { framePressed = false; }
        internal static void EndFrame()
        {
            // a lifted finger is gone after the frame that saw it lift; one that stays is stationary until it moves
            for (int i = touchList.Count - 1; i >= 0; i--)
            {
                Touch t = touchList[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touchList.RemoveAt(i); continue; }
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                touchList[i] = t;
            }
            if (afterBegan != null) SetTouches(afterBegan.Value);
            afterBegan = null;
            if (framePressed) return;
            for (int i = 0; i < 3; i++) { down[i] = false; up[i] = false; }
            keysDown.Clear(); keysHeld.Clear();
        }
        internal static void Reset()
        {
            mouse = Vector3.zero;
            for (int i = 0; i < 3; i++) { held[i] = down[i] = up[i] = false; }
            keysDown.Clear(); keysHeld.Clear(); touchList.Clear();
            afterBegan = null;
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>Blank placeholders of any asked type, named after what was asked for (missing art, prefabs, clips).</summary>
    public static class Placeholder
    {
        /// <summary>The host's prefabs by their path: Resources.Load and a bundle's LoadAsset hand them out.</summary>
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        /// <summary>The host's prefab at this path (or, with anyFolder, of this last name), as an asset of the asked type.</summary>
        public static Object Held(string path, Type type, bool anyFolder)
        {
            GameObject go = Prefabs.TryGetValue(path, out GameObject p) ? p : anyFolder ? Prefabs.Where(e => e.Key.EndsWith("/" + path)).Select(e => e.Value).FirstOrDefault() : null;
            if (go == null) return null;
            if (type == typeof(GameObject) || type == typeof(Object)) return go;
            return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }

        public static Object Make(Type type, string name)
        {
            if (type == typeof(GameObject)) return Prefab(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Prefab(name);
                return go.AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) { var so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            if (o is Material m) m.mainTexture = (Texture)Make(typeof(Texture2D), name);
            return o;
        }

        /// <summary>An object outside the scene (a prefab): it wakes only when instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name, true) { isAsset = true };
            go.transformRef = new Transform { gameObjectRef = go };
            go.components.Add(go.transformRef);
            return go;
        }
    }
}
