// Stand-in for the Unity engine (UnityEngine): Animator and Animation keep the state and parameters the code sets
// (and report them), ParticleSystem keeps playing/stopped, plus Canvas, GUI, GL and the device-only Android bridge.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's animation, particle, canvas and immediate-mode GUI types by keeping the
    /// values the code sets. Animator keeps parameters keyed by name hash and a single current
    /// state whose normalized time runs from the moment Play was last called. Animation and
    /// ParticleSystem keep only a playing flag and a start time. GUI calls report their label and
    /// button text to StandIn.Player instead of drawing anything.
    /// </summary>
    public class Motion : Object { }
    public class AnimationClip : Motion
    {
        public float length = 1f;
        public float frameRate = 30f;
        public bool legacy;
        public WrapMode wrapMode;
        public AnimationEvent[] events = new AnimationEvent[0];
        public void AddEvent(AnimationEvent e) { events = events.Concat(new[] { e }).ToArray(); }
    }
    public class AnimationEvent { public string functionName; public float time; public string stringParameter; public int intParameter; public float floatParameter; }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips = new AnimationClip[0]; }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimationClip this[string name] { get { overrides.TryGetValue(name, out AnimationClip c); return c; } set { overrides[name] = value; } }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public int fullPathHash { get; internal set; }
        public int shortNameHash { get; internal set; }
        public int nameHash { get { return fullPathHash; } }
        public int tagHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public float speed { get; internal set; }
        public bool loop { get; internal set; }
        public bool IsName(string name) { return stateName == name || Animator.StringToHash(name) == fullPathHash || Animator.StringToHash(name) == shortNameHash; }
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == tagHash; }
    }
    public struct AnimatorClipInfo { public AnimationClip clip { get; internal set; } public float weight { get; internal set; } }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    /// <summary>Keeps its parameters and current state; a state lasts its clip's length (1 s where no clip is known).</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        string state = "Entry";
        float stateStart;
        public float speed = 1f;
        public bool applyRootMotion;
        public bool keepAnimatorControllerStateOnDisable;
        public AnimatorCullingMode cullingMode;
        public AnimatorUpdateMode updateMode;
        public RuntimeAnimatorController runtimeAnimatorController;
        public Avatar avatar;

        static readonly Dictionary<int, string> hashedNames = new Dictionary<int, string>();
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                hashedNames[h] = name;
                return h;
            }
        }
        /// <summary>The state the code last played (host and tests read it).</summary>
        public string CurrentState { get { return state; } }
        public IEnumerable<string> Triggers { get { return parameters.Where(p => p.Value is string s && s == "trigger").Select(p => names[p.Key]); } }

        int Key(string name) { int k = StringToHash(name); names[k] = name; return k; }
        string NameOf(int id) { return names.TryGetValue(id, out string n) || hashedNames.TryGetValue(id, out n) ? n : "#" + id; }
        public void SetBool(string name, bool value) { SetBool(Key(name), value); }
        public void SetBool(int id, bool value) { if (!(GetParam(id) is bool b) || b != value) Player.Tell(gameObject.name + " animator " + NameOf(id) + " = " + value); parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(Key(name)); }
        public bool GetBool(int id) { return GetParam(id) is bool b && b; }
        public void SetFloat(string name, float value) { SetFloat(Key(name), value); }
        public void SetFloat(int id, float value)
        {
            if (!(GetParam(id) is float f) || Mathf.Abs(f - value) >= 0.005f) Player.Tell(gameObject.name + " animator " + NameOf(id) + " = " + value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            parameters[id] = value;
        }
        // the damped form eases toward the value: the step of a frame is its share of the damp time
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            SetFloat(name, dampTime > 0f ? Mathf.Lerp(GetFloat(name), value, Mathf.Clamp01(deltaTime / dampTime)) : value);
        }
        public float GetFloat(string name) { return GetParam(Key(name)) is float f ? f : 0f; }
        public float GetFloat(int id) { return GetParam(id) is float f ? f : 0f; }
        public void SetInteger(string name, int value) { SetInteger(Key(name), value); }
        public void SetInteger(int id, int value) { Player.Tell(gameObject.name + " animator " + NameOf(id) + " = " + value); parameters[id] = value; }
        public int GetInteger(string name) { return GetParam(Key(name)) is int i ? i : 0; }
        public int GetInteger(int id) { return GetParam(id) is int i ? i : 0; }
        public void SetTrigger(string name) { SetTrigger(Key(name)); }
        public void SetTrigger(int id) { parameters[id] = "trigger"; Player.Tell(gameObject.name + " animator trigger " + NameOf(id)); }
        public void ResetTrigger(string name) { parameters.Remove(Key(name)); }
        public void ResetTrigger(int id) { parameters.Remove(id); }
        public bool IsTriggerSet(string name) { return GetParam(Key(name)) is string s && s == "trigger"; }
        object GetParam(int id) { return parameters.TryGetValue(id, out object v) ? v : null; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        /// <summary>
        /// The layer argument is ignored and only layer 0 exists here. The state behaviours'
        /// OnStateExit and OnStateEnter run at once inside this call, not during a later animator
        /// update as in Unity.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            int dot = stateName.LastIndexOf('.');
            AnimatorStateInfo before = GetCurrentAnimatorStateInfo(0);
            foreach (var b in behaviours.ToArray()) b.OnStateExit(this, before, 0);
            state = dot >= 0 ? stateName.Substring(dot + 1) : stateName;
            Key(state);
            stateStart = Time.time - normalizedTime * StateLength();
            Player.Tell(gameObject.name + " animator state " + state);
            foreach (var b in behaviours.ToArray()) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
        }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { Play(NameOf(stateNameHash), layer, normalizedTime); }
        /// <summary>
        /// Unlike Unity, which blends over transitionDuration, this switches state at once, so
        /// IsInTransition is always false in this stub.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { Play(stateName); }
        public void Rebind() { parameters.Clear(); state = "Entry"; }
        public void Update(float deltaTime) { stateStart -= deltaTime; }
        /// <summary>
        /// Always true in this stub, even for a state that does not exist, unlike Unity, which
        /// reports whether the state is present.
        /// </summary>
        public bool HasState(int layerIndex, int stateID) { return true; }
        /// <summary>
        /// Gives 0 for any name in this stub, while Unity gives -1 for a layer it does not have.
        /// </summary>
        public int GetLayerIndex(string layerName) { return 0; }
        /// <summary>
        /// The weight is ignored here and not kept, so it cannot be read back.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { }
        public int layerCount { get { return 1; } }
        public bool isInitialized { get { return true; } }

        float StateLength()
        {
            var clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && c.name == state);
            return clip != null ? Mathf.Max(clip.length, 1E-3f) : 1f;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float len = StateLength();
            return new AnimatorStateInfo
            {
                stateName = state, fullPathHash = StringToHash("Base Layer." + state), shortNameHash = StringToHash(state), length = len,
                normalizedTime = (Time.time - stateStart) * speed / len, speed = speed
            };
        }
        /// <summary>
        /// Always gives a default, empty state info, because this stub has no transitions.
        /// </summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            var clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && c.name == state);
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip, weight = 1f } };
        }
        public T GetBehaviour<T>() where T : StateMachineBehaviour { return GetBehaviours<T>().FirstOrDefault(); }
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return behaviours.OfType<T>().ToArray(); }
        /// <summary>The controller's state behaviours (the missing scene held them); tests and the host add them.</summary>
        public void AddBehaviour(StateMachineBehaviour b) { behaviours.Add(b); }
    }
    public class Avatar : Object { }

    public class AnimationState
    {
        public string name;
        public float speed = 1f, time, normalizedTime, length = 1f, weight = 1f;
        public WrapMode wrapMode;
        public bool enabled;
        public AnimationClip clip;
    }
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playingName;
        float playStart;
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        /// <summary>
        /// Any name, known or not, gets a new state here, unlike Unity, whose indexer gives null
        /// for an unknown animation.
        /// </summary>
        public AnimationState this[string name] { get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name }; return s; } }
        public bool isPlaying { get { return playingName != null && (this[playingName].wrapMode == WrapMode.Loop || Time.time - playStart < this[playingName].length); } }
        public bool Play() { return Play(clip != null ? clip.name : "default"); }
        /// <summary>
        /// Always returns true and plays even a name with no clip, while Unity returns false when
        /// the animation cannot be played.
        /// </summary>
        public bool Play(string animation) { playingName = animation; playStart = Time.time; Player.Tell(gameObject.name + " animation " + animation); return true; }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public bool IsPlaying(string name) { return isPlaying && playingName == name; }
        public void Stop() { playingName = null; }
        public void Stop(string name) { if (playingName == name) playingName = null; }
        public void AddClip(AnimationClip c, string newName) { this[newName].clip = c; this[newName].length = c != null ? c.length : 1f; }
        public AnimationClip GetClip(string name) { return this[name].clip; }
        public int GetClipCount() { return states.Count; }
        /// <summary>
        /// Does nothing in this stub, whereas Unity samples the current pose onto the object.
        /// </summary>
        public void Sample() { }
        public System.Collections.IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public struct ParticleSystemMinMaxCurve
    {
        public float constant, constantMin, constantMax;
        public ParticleSystemMinMaxCurve(float constant) { this.constant = constantMin = constantMax = constant; }
        public static implicit operator ParticleSystemMinMaxCurve(float v) { return new ParticleSystemMinMaxCurve(v); }
    }
    public struct ParticleSystemMinMaxGradient
    {
        public Color color;
        public ParticleSystemMinMaxGradient(Color color) { this.color = color; }
        public static implicit operator ParticleSystemMinMaxGradient(Color c) { return new ParticleSystemMinMaxGradient(c); }
    }

    /// <summary>Keeps playing/stopped; particles live for the system's duration after Play.</summary>
    public class ParticleSystem : Component
    {
        bool playing;
        float playedAt = float.NegativeInfinity;
        internal float durationValue = 1f, lifetime = 1f;
        internal bool looping = true, playOnAwake = true;
        internal ParticleSystemMinMaxGradient startColorValue = Color.white;
        internal ParticleSystemMinMaxCurve startSizeValue = 1f, startRotationValue = 0f, startSpeedValue = 5f, simulationSpeedValue = 1f;
        internal bool emissionEnabled = true;

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.durationValue; } set { ps.durationValue = value; } }
            public bool loop { get { return ps.looping; } set { ps.looping = value; } }
            public bool playOnAwake { get { return ps.playOnAwake; } set { ps.playOnAwake = value; } }
            public ParticleSystemMinMaxGradient startColor { get { return ps.startColorValue; } set { ps.startColorValue = value; } }
            public ParticleSystemMinMaxCurve startSize { get { return ps.startSizeValue; } set { ps.startSizeValue = value; } }
            public ParticleSystemMinMaxCurve startRotation { get { return ps.startRotationValue; } set { ps.startRotationValue = value; } }
            public ParticleSystemMinMaxCurve startSpeed { get { return ps.startSpeedValue; } set { ps.startSpeedValue = value; } }
            public ParticleSystemMinMaxCurve startLifetime { get { return ps.lifetime; } set { ps.lifetime = value.constant; } }
            public ParticleSystemMinMaxCurve simulationSpeed { get { return ps.simulationSpeedValue; } set { ps.simulationSpeedValue = value; } }
            /// <summary>
            /// Always gives Local here and ignores any value set, unlike Unity, which keeps the
            /// chosen space.
            /// </summary>
            public ParticleSystemSimulationSpace simulationSpace { get { return ParticleSystemSimulationSpace.Local; } set { } }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.emissionEnabled; } set { ps.emissionEnabled = value; } }
            /// <summary>
            /// Always gives 10 here and ignores any value set, whereas Unity keeps and uses the set
            /// rate.
            /// </summary>
            public ParticleSystemMinMaxCurve rateOverTime { get { return 10f; } set { } }
        }
        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        [Obsolete] public Color startColor { get { return startColorValue.color; } set { startColorValue = value; } }
        [Obsolete] public float startRotation { get { return startRotationValue.constant; } set { startRotationValue = value; } }
        [Obsolete] public float startSize { get { return startSizeValue.constant; } set { startSizeValue = value; } }
        [Obsolete] public float startLifetime { get { return lifetime; } set { lifetime = value; } }
        [Obsolete] public bool loop { get { return looping; } set { looping = value; } }
        [Obsolete] public bool enableEmission { get { return emissionEnabled; } set { emissionEnabled = value; } }
        public float duration { get { return durationValue; } }
        public float time { get { return playing ? Time.time - playedAt : 0f; } set { playedAt = Time.time - value; } }
        /// <summary>
        /// Pause only sets isPaused, so a paused system still counts as playing here, unlike Unity,
        /// where a paused system is not playing.
        /// </summary>
        public bool isPlaying { get { if (playing && !looping && Time.time - playedAt >= durationValue) playing = false; return playing; } }
        public bool isStopped { get { return !isPlaying && !IsAlive(false); } }
        public bool isPaused { get; private set; }
        public bool isEmitting { get { return isPlaying && emissionEnabled; } }
        /// <summary>
        /// Gives only 0 or 1 here, based on IsAlive, rather than the real number of live particles.
        /// </summary>
        public int particleCount { get { return IsAlive(false) ? 1 : 0; } }
        bool Self(bool withChildren, Action<ParticleSystem> a)
        {
            a(this);
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) a(p);
            return true;
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { Self(withChildren, p => { p.playing = true; p.isPaused = false; p.playedAt = Time.time; }); Player.Tell(gameObject.name + " particles play"); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Self(withChildren, p => { if (p.playing) p.lifetimeEnd = Time.time + p.lifetime; p.playing = false; }); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Stop(withChildren); if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) Clear(withChildren); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { Self(withChildren, p => p.isPaused = true); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { Self(withChildren, p => p.lifetimeEnd = float.NegativeInfinity); }
        public void Simulate(float t) { playedAt = Time.time - t; }
        /// <summary>
        /// The withChildren and restart arguments are ignored, and the system is only moved to time
        /// t.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t); }
        /// <summary>
        /// The count is ignored, and only this system's particles are kept alive for one lifetime;
        /// playing is not started.
        /// </summary>
        public void Emit(int count) { lifetimeEnd = Time.time + lifetime; }
        float lifetimeEnd = float.NegativeInfinity;
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            bool alive = isPlaying || Time.time < lifetimeEnd;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) alive |= p.IsAlive(false);
            return alive;
        }
    }
    public class ParticleSystemRenderer : Renderer { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public float scaleFactor = 1f, planeDistance = 100f;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool overrideSorting, isRootCanvas = true;
        public static void ForceUpdateCanvases() { }
    }
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }

    // immediate-mode GUI and GL: nothing is drawn here but the labels' text is kept, and no GUI button is ever pressed
    public class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyle() { }
        /// <summary>
        /// Copies only the font size and alignment, so the new style's normal state keeps its
        /// defaults, unlike Unity's copy constructor, which copies the whole style.
        /// </summary>
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; }
    }
    public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle(); }
    public class GUILayoutOption { }
    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool Button(Rect position, string text) { return StandIn.Player.Button(text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return StandIn.Player.Button(text); }
        public static void Label(Rect position, string text) { StandIn.Player.Labels.Add(text); }
        public static void Label(Rect position, string text, GUIStyle style) { StandIn.Player.Labels.Add(text); }
        public static void Box(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }
    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return StandIn.Player.Button(text); }
        public static void Label(string text, params GUILayoutOption[] options) { StandIn.Player.Labels.Add(text); }
        public static void Space(float pixels) { }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
    }
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
    public static class GL
    {
        public const int QUADS = 7, LINES = 1, TRIANGLES = 4;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void TexCoord(Vector3 v) { }
        public static void TexCoord2(float x, float y) { }
        public static void Color(Color c) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }
    public static class Graphics
    {
        public static void SetRenderTarget(RenderTexture rt) { RenderTexture.active = rt; }
        /// <summary>
        /// Copies nothing here, while Unity draws the source into dest.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    // the Android bridge: a device's, not this machine's; calls reach no Java class and answer default values
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
