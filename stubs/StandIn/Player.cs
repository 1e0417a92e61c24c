// Stand-in for the Unity engine's player loop: lifecycle messages by name, coroutines, Invoke, destruction at the end of
// the frame, and a fixed 1/30 s step. The host (play/) and the tests drive it; nothing of the project lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static class Player
    {
        /// <summary>
        /// Every Frame moves the clock on by exactly this step. In Unity, the frame time follows
        /// the real time each frame takes.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> updaters = new List<Action>();
        static readonly List<Action> resetters = new List<Action>();

        /// <summary>What a player would see or hear (clips, animator states, scene loads), besides Debug.Log.</summary>
        public static Action<string> Report = s => Console.WriteLine(s);
        public static void Tell(string what) { Report?.Invoke(what); }

        /// <summary>The text that OnGUI drew in the last frame.</summary>
        public static readonly List<string> Labels = new List<string>();
        /// <summary>Immediate-mode buttons pressed by the host: the next GUI.Button of that label answers true.</summary>
        public static readonly List<string> ButtonPresses = new List<string>();
        internal static bool Button(string label) { Labels.Add(label); return ButtonPresses.Remove(label); }

        internal sealed class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
            public bool cancelled;
        }

        /// <summary>Called every frame after the coroutines (the tween engine hooks in here).</summary>
        public static void AddUpdater(Action a) { updaters.Add(a); }
        public static void AddResetter(Action a) { resetters.Add(a); }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> AllObjects() { return objects.Where(g => !g.destroyed).ToArray(); }
        internal static IEnumerable<GameObject> Roots() { return objects.Where(g => !g.destroyed && g.transform.parent == null).ToArray(); }
        public static IEnumerable<GameObject> RootObjects() { return Roots(); }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => !b.destroyed && b.enabledFlag).ToArray();
        }

        // Awake, then OnEnable, for a component added to an active object
        internal static void Woken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (mb.enabledFlag && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnEnable");
        }

        /// <summary>A loaded scene wakes as the engine wakes it: every object is active before the first Awake runs.</summary>
        public static void WakeScene(IEnumerable<GameObject> roots)
        {
            var waking = roots.Where(g => !g.activeSelfFlag && !g.destroyed).ToList();
            foreach (GameObject g in waking) g.activeSelfFlag = true;
            foreach (GameObject g in waking) ActiveChanged(g, true);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
            {
                if (t != go.transform && !t.gameObject.activeSelf) continue;
                if (t.gameObject.activeInHierarchy != nowActive) continue;
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.destroyed) continue;
                    if (nowActive)
                    {
                        if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
                        if (mb.enabledFlag && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnEnable");
                    }
                    else
                    {
                        if (mb.enabledFlag && mb.awoken) Messages.Call(mb, "OnDisable");
                        mb.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToArray())
                    foreach (var c in t.gameObject.components.ToArray()) EndComponent(c, wasActive && t.gameObject.activeInHierarchy);
                foreach (Transform t in go.transform.SelfAndDescendants().ToArray()) t.gameObject.destroyed = true;
                if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
                objects.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                EndComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void EndComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (active && mb.enabledFlag && mb.awoken) Messages.Call(mb, "OnDisable");
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
                mb.CancelInvoke();
            }
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, methodName = name };
            co.stack.Push(routine);
            owner.coroutines.Add(co);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.waitingOn = null;
            while (!co.done && co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; break; }
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                // Any other yield, WaitForFixedUpdate among them, only waits one frame and resumes
                // after Update. Unity resumes a WaitForFixedUpdate after the next FixedUpdate.
                if (y is WaitForSeconds w) { co.waitingOn = w; co.resumeAt = Time.time + w.m_Seconds; }
                else if (y is WaitForSecondsRealtime wr) { co.waitingOn = wr; co.resumeAt = Time.unscaledTime + wr.waitTime; }
                else co.waitingOn = y ?? "frame";
                return;
            }
            co.done = true;
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.waitingOn;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1E-5f;
            if (w is WaitForSecondsRealtime) return Time.unscaledTime >= co.resumeAt - 1E-5f;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed) continue;
                if (Ready(co, endOfFrame)) Step(co);
            }
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            foreach (var g in objects) foreach (var mb in g.components.OfType<MonoBehaviour>()) mb.coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            var t = new Timer { owner = owner, method = method, at = Time.time + delay, repeat = repeat };
            owner.invokes.Add(t);
            timers.Add(t);
        }

        static void RunTimers()
        {
            foreach (var t in timers.Where(t => !t.cancelled && Time.time >= t.at - 1E-5f).OrderBy(t => t.at).ToArray())
            {
                if (t.cancelled || t.owner.destroyed) continue;
                if (t.repeat > 0f) t.at += t.repeat;
                else { t.cancelled = true; t.owner.invokes.Remove(t); }
                if (!Messages.Call(t.owner, t.method))
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
            }
            timers.RemoveAll(t => t.cancelled || t.owner.destroyed);
        }

        static float fixedClock;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // The physics steps of the time gone by: FixedUpdate, then trigger messages for colliders whose bounds meet,
        // where one of the two is a trigger and one has a Rigidbody, as the engine sends them.
        static void FixedSteps()
        {
            while (fixedClock + Time.fixedDeltaTime <= Time.time + 1E-5f)
            {
                fixedClock += Time.fixedDeltaTime;
                // Only a script whose Start has run gets FixedUpdate here, and Start runs later in
                // Frame. So a new script first sees FixedUpdate in the frame after its Start,
                // whereas Unity calls Start before the first FixedUpdate.
                foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Messages.Call(mb, "FixedUpdate");
                var colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
                var now = new HashSet<(Collider, Collider)>();
                for (int i = 0; i < colliders.Length; i++)
                    for (int j = i + 1; j < colliders.Length; j++)
                    {
                        Collider a = colliders[i], b = colliders[j];
                        if (!(a.isTrigger || b.isTrigger) || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
                        if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
                        // Two colliders count as touching when their axis-aligned bounds overlap,
                        // so shapes that only share a bounding box meet here. Unity tests the
                        // colliders' actual shapes.
                        if (a.bounds.Intersects(b.bounds)) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                    }
                foreach (var pair in now) TriggerMessage(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
                foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray()) TriggerMessage(pair, "OnTriggerExit");
                touching.Clear();
                touching.UnionWith(now);
            }
        }

        static void TriggerMessage((Collider, Collider) pair, string message)
        {
            if (!pair.Item1 || !pair.Item2) return;
            // Trigger messages go only to active, enabled scripts here. Unity also sends them to
            // disabled MonoBehaviours.
            foreach (var mb in pair.Item1.GetComponents<MonoBehaviour>()) if (mb.isActiveAndEnabled) Messages.Send(mb, message, pair.Item2);
            if (!pair.Item2) return;
            foreach (var mb in pair.Item2.GetComponents<MonoBehaviour>()) if (mb.isActiveAndEnabled) Messages.Send(mb, message, pair.Item1);
        }

        /// <summary>One frame: physics steps, Start, Update, Invoke timers, coroutines, tweens, LateUpdate, end-of-frame coroutines, destruction.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            Input.BeginFrame();
            FixedSteps();
            foreach (var mb in Behaviours())
            {
                if (mb.started || !mb.awoken || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Messages.Call(mb, "Start");
            }
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Messages.Call(mb, "Update");
            RunTimers();
            RunCoroutines(false);
            foreach (var u in updaters.ToArray())
            {
                try { u(); } catch (Exception e) { Debug.LogException(e); }
            }
            // an Animator hands its motion to the scripts on its object
            foreach (var an in Object.FindObjectsOfType<Animator>())
                foreach (var mb in an.GetComponents<MonoBehaviour>()) if (mb.started && mb.isActiveAndEnabled) Messages.Call(mb, "OnAnimatorMove");
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Messages.Call(mb, "LateUpdate");
            Labels.Clear();
            // OnGUI is called once per frame here. Unity calls it for each GUI event, at least
            // layout and repaint, so several times a frame.
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Messages.Call(mb, "OnGUI");
            RunCoroutines(true);
            foreach (var p in pendingDestroy.Where(p => Time.time >= p.Value - 1E-5f).ToArray())
            {
                pendingDestroy.Remove(p);
                DestroyNow(p.Key);
            }
            Input.EndFrame();
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Seconds(float s) { Frames(Mathf.CeilToInt(s / FrameTime - 1E-4f)); }

        /// <summary>Ends the scenes' objects (OnDestroy) but those kept with DontDestroyOnLoad.</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject g in Roots()) if (!g.dontDestroy) DestroyNow(g);
        }

        /// <summary>A fresh world: no objects, time at zero, no tweens, default input, the random numbers from their start (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject g in Roots()) DestroyNow(g);
            objects.Clear(); coroutines.Clear(); timers.Clear(); pendingDestroy.Clear(); touching.Clear();
            fixedClock = 0f;
            Time.ResetClock();
            Input.Reset();
            Labels.Clear(); ButtonPresses.Clear(); Placeholder.Prefabs.Clear();
            Random.InitState(0);
            UnityEngine.SceneManagement.SceneManager.Reset();
            foreach (var r in resetters) r();
        }
    }

    /// <summary>Calls Unity's messages by name, whatever their access, as the engine does.</summary>
    public static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        public static MethodInfo Find(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition);
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        public static bool Call(MonoBehaviour target, string name) { return Send(target, name, null, false); }
        public static bool Send(MonoBehaviour target, string name, object value) { return Send(target, name, value, true); }

        static bool Send(MonoBehaviour target, string name, object value, bool withValue)
        {
            MethodInfo m = withValue ? Find(target.GetType(), name, 1) : null;
            object[] args = new[] { value };
            if (m == null) { m = Find(target.GetType(), name, 0); args = new object[0]; }
            if (m == null) return false;
            try
            {
                object r = m.Invoke(target, args);
                // Any message that returns an IEnumerator starts a coroutine here, even Update or
                // Awake. Unity runs only some messages as coroutines, among them Start and the
                // collision and trigger messages.
                if (r is IEnumerator e && target.gameObject.activeInHierarchy) Player.StartCoroutine(target, e, name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }
    }
}
