// Stand-in for DOTween (DG.Tweening): tweens and sequences that move their values over time in the player loop and
// call their callbacks; eases, loops, delays, kill/complete/pause, DOTween.To and DOVirtual.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens join a shared active list when built, and the player loop advances each free-standing
    /// one by scaled frame time. Advance waits out the delay and reads start values once in Begin.
    /// GotoTime then splits elapsed time into a loop index and a time within that loop, eases it,
    /// writes the value through Show, and fires the update, step and complete callbacks. A Sequence
    /// takes its children off the active list and drives them from its own Show by their time
    /// offsets, firing the interval callbacks it passes. A player reset clears every tween.
    /// </summary>
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum UpdateType { Normal, Late, Fixed, Manual }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum PathType { Linear, CatmullRom, CubicBezier }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

    public abstract class Tween
    {
        internal float delay, elapsed, delayElapsed, overshoot = 1.70158f, period;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool started, playing = true, complete, killed, autoKill = true, independent, isFrom, relative, inSequence, backwards;
        public float timeScale = 1f;
        public object id;
        public object target;
        public bool isBackwards { get { return backwards; } }
        internal Action beginHook;
        public TweenCallback onPlay, onStart, onUpdate, onComplete, onKill, onStepComplete, onPause, onRewind;

        protected Tween() { if (DOTween.defaultEaseType != Ease.Unset) ease = DOTween.defaultEaseType; DOTween.Add(this); }

        internal abstract float BaseDuration { get; }
        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : delay + BaseDuration * loops; } }

        // the value side: capture start values once, then show a loop's position
        internal virtual void Begin() { }
        internal abstract void Show(float eased, int loopIndex, float loopTime, bool forward);

        static void Fire(TweenCallback c) { if (c == null) return; try { c(); } catch (Exception e) { Debug.LogException(e); } }

        internal void Advance(float dt)
        {
            if (killed || !playing || complete) return;
            if (!started)
            {
                delayElapsed += dt;
                if (delayElapsed < delay - 1E-6f) return;
                dt = delayElapsed - delay;
                started = true;
                Begin();
                Fire(onPlay);
                Fire(onStart);
            }
            GotoTime(elapsed + dt);
        }

        internal void GotoTime(float t)
        {
            if (!started) { started = true; Begin(); }
            float d = BaseDuration;
            int before = d > 0f ? (int)(elapsed / d) : 0;
            elapsed = t;
            bool done = loops >= 0 && (d <= 0f || elapsed >= d * loops - 1E-6f);
            if (done) elapsed = d * Math.Max(loops, 0);
            int loop = d > 0f ? (int)(elapsed / d) : 0;
            float lt = d > 0f ? elapsed - loop * d : 0f;
            if (done) { loop = Math.Max(loops, 1) - 1; lt = d; }
            ShowAt(loop, lt);
            Fire(onUpdate);
            for (int i = before; i < Math.Min(loop, loops < 0 ? int.MaxValue : loops); i++) Fire(onStepComplete);
            if (done && !complete)
            {
                complete = true;
                if (loop >= before) Fire(onStepComplete);
                Fire(onComplete);
                if (autoKill && !inSequence) Kill(false);
            }
        }

        void ShowAt(int loop, float lt)
        {
            float d = BaseDuration;
            float p = d > 0f ? Mathf.Clamp01(lt / d) : 1f;
            bool forward = !(loopType == LoopType.Yoyo && loop % 2 == 1);
            if (!forward) p = 1f - p;
            if (backwards) p = 1f - p;
            Show(EaseCurve.Evaluate(ease, p, overshoot, period), loop, forward ? lt : d - lt, forward);
        }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete && !this.complete) Complete();
            killed = true;
            DOTween.Remove(this);
            Fire(onKill);
        }
        public void Complete()
        {
            if (killed || complete) return;
            if (!started) { started = true; Begin(); }
            if (loops < 0) { ShowAt(0, BaseDuration); complete = true; Fire(onComplete); if (autoKill && !inSequence) Kill(); return; }
            GotoTime(BaseDuration * loops);
        }
        /// <summary>
        /// onPause fires here even when the tween was already paused, and Play never fires onPlay.
        /// DOTween fires onPause only when a playing tween pauses, and onPlay each time a paused
        /// tween resumes.
        /// </summary>
        public void Pause() { playing = false; Fire(onPause); }
        public void Play() { playing = true; }
        public void PlayForward() { backwards = false; playing = true; }
        /// <summary>
        /// Playing backwards here only mirrors the eased position while time still runs forward, so
        /// the tween ends at its start value and fires onComplete. In DOTween, time runs back to
        /// the start and the tween then stops without completing.
        /// </summary>
        public void PlayBackwards() { backwards = true; playing = true; }
        public void TogglePause() { playing = !playing; }
        public void Restart(bool includeDelay = true)
        {
            complete = false; elapsed = 0f; playing = true;
            if (includeDelay) { started = false; delayElapsed = 0f; }
            if (started) ShowAt(0, 0f);
        }
        // a looping sequence shows its children from their first values again, without reading new ones
        internal void BackToStart()
        {
            complete = false; elapsed = 0f;
            if (started) ShowAt(0, 0f);
        }
        public void Rewind(bool includeDelay = true)
        {
            complete = false; elapsed = 0f; playing = false;
            if (started) ShowAt(0, 0f);
            Fire(onRewind);
        }
        public void Goto(float to, bool andPlay = false)
        {
            complete = false;
            playing = andPlay;
            GotoTime(Mathf.Max(0f, to));
        }
        public float fullPosition { get { return elapsed; } set { Goto(value, playing); } }
        public void ForceInit() { if (!started) { started = true; Begin(); } }
        public bool IsActive() { return !killed; }
        public bool IsPlaying() { return !killed && playing && !complete; }
        public bool IsComplete() { return complete; }
        public float Duration(bool includeLoops = true) { return includeLoops ? (loops < 0 ? float.PositiveInfinity : BaseDuration * loops) : BaseDuration; }
        public float Elapsed(bool includeLoops = true) { return includeLoops ? elapsed : elapsed - BaseDuration * CompletedLoops(); }
        public float ElapsedPercentage(bool includeLoops = true) { float d = Duration(includeLoops); return d > 0f && !float.IsInfinity(d) ? Elapsed(includeLoops) / d : 0f; }
        public int CompletedLoops() { return BaseDuration > 0f ? (int)(elapsed / BaseDuration) : 0; }
        public int Loops() { return loops; }
        public YieldInstruction WaitForCompletionInstruction() { return null; }
        public CustomYieldInstruction WaitForCompletion() { return new WaitUntil(() => killed || complete); }
        public CustomYieldInstruction WaitForKill() { return new WaitUntil(() => killed); }
        public virtual float PathLength() { return -1f; }
        public virtual Vector3 PathGetPoint(float pathPercentage) { return Vector3.zero; }
    }

    public abstract class Tweener : Tween
    {
        internal float duration;
        internal override float BaseDuration { get { return duration; } }
        public abstract Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false);
        public Tweener ChangeEndValue(object newEndValue, float newDuration, bool snapStartValue = false) { duration = newDuration; return ChangeEndValue(newEndValue, snapStartValue); }
    }

    /// <summary>A value of type T between a start (read when the tween starts) and an end value.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal T2 startValue, endValue, changeValue;
        internal Func<T1, T2> toValue;
        internal Func<T2, T1> fromValue;
        internal Func<T2, T2, float, T2> lerp;
        internal Func<T2, T2, T2> add, sub;
        internal Action<TweenerCore<T1, T2, TPlugOptions>, float> custom;
        public TPlugOptions plugOptions;

        internal override void Begin()
        {
            T2 now = toValue(getter());
            if (isFrom)
            {
                T2 e = relative ? add(now, endValue) : endValue;
                startValue = e; endValue = now;
                setter(fromValue(startValue));
            }
            else
            {
                startValue = now;
                if (relative) endValue = add(now, endValue);
            }
            changeValue = sub(endValue, startValue);
            beginHook?.Invoke();
        }
        internal override void Show(float eased, int loopIndex, float loopTime, bool forward)
        {
            if (custom != null) { custom(this, eased); return; }
            T2 s = startValue;
            if (loopType == LoopType.Incremental) for (int i = 0; i < loopIndex; i++) s = add(s, changeValue);
            setter(fromValue(lerp(s, add(s, changeValue), eased)));
        }
        public override Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false)
        {
            endValue = (T2)newEndValue;
            if (snapStartValue || !started) { if (started) { startValue = toValue(getter()); } }
            changeValue = sub(endValue, startValue);
            return this;
        }
        public override float PathLength() { return endValue is Core.PathCore.Path p ? p.length : -1f; }
        public override Vector3 PathGetPoint(float pathPercentage) { return endValue is Core.PathCore.Path p ? p.Point(pathPercentage) : Vector3.zero; }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        internal readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        internal float lastEnd, lastStart, span, shown = -1f;
        internal Sequence() { ease = Ease.Linear; }
        internal override float BaseDuration { get { return span; } }

        internal void Add(float at, Tween t)
        {
            if (t == null) return;
            DOTween.Remove(t);
            t.inSequence = true;
            items.Add(new KeyValuePair<float, Tween>(at, t));
            lastStart = at;
            lastEnd = Mathf.Max(lastEnd, at + t.FullDuration);
            span = Mathf.Max(span, at + t.FullDuration);
        }
        internal void Shift(float by)
        {
            for (int i = 0; i < items.Count; i++) items[i] = new KeyValuePair<float, Tween>(items[i].Key + by, items[i].Value);
            for (int i = 0; i < callbacks.Count; i++) callbacks[i] = new KeyValuePair<float, TweenCallback>(callbacks[i].Key + by, callbacks[i].Value);
            span += by; lastEnd += by;
        }
        internal override void Begin() { shown = -1f; beginHook?.Invoke(); }
        internal override void Show(float eased, int loopIndex, float loopTime, bool forward)
        {
            float t = eased * span;
            float from = shown < 0f || shown > t ? -1f : shown;
            if (shown > t) { foreach (var it in items.OrderByDescending(i => i.Key).ToArray()) it.Value.BackToStart(); from = -1f; }
            shown = t;
            foreach (var it in items.OrderBy(i => i.Key).ToArray())
            {
                Tween tw = it.Value;
                if (tw.killed || t < it.Key - 1E-6f) continue;
                float local = Mathf.Min(t - it.Key, tw.FullDuration);
                if (!tw.started)
                {
                    if (local < tw.delay) continue;
                    tw.started = true; tw.Begin();
                    if (tw.onStart != null) tw.onStart();
                }
                if (!tw.complete) tw.GotoTime(local - tw.delay);
            }
            foreach (var cb in callbacks.ToArray())
                if (cb.Key > from + 1E-6f && cb.Key <= t + 1E-6f && !(from < 0f && cb.Key < 0f))
                {
                    try { cb.Value(); } catch (Exception e) { Debug.LogException(e); }
                }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        public static Ease defaultEaseType = Ease.OutQuad;
        public static LoopType defaultLoopType = LoopType.Restart;
        /// <summary>
        /// Only defaultEaseType is read when a tween is built here, so changing defaultAutoPlay,
        /// defaultAutoKill or defaultLoopType has no effect, unlike DOTween, where new tweens take
        /// them as their defaults.
        /// </summary>
        public static bool defaultAutoPlay = true, defaultAutoKill = true;
        public static float timeScale = 1f;

        static DOTween()
        {
            Player.AddUpdater(Update);
            Player.AddResetter(() => active.Clear());
        }
        internal static void Add(Tween t) { active.Add(t); }
        internal static void Remove(Tween t) { active.Remove(t); }

        static void Update()
        {
            foreach (Tween t in active.ToArray())
                if (!t.inSequence) t.Advance((t.independent ? Time.unscaledDeltaTime : Time.deltaTime) * t.timeScale * timeScale);
        }

        /// <summary>
        /// Does nothing in this stub; the static constructor hooks the updater on first use
        /// instead, whereas DOTween's Init applies its settings and creates the component that
        /// updates tweens.
        /// </summary>
        public static void Init() { }
        public static Sequence Sequence() { return new Sequence(); }
        static bool Matches(Tween t, object targetOrId) { return targetOrId == null || Equals(t.target, targetOrId) || Equals(t.id, targetOrId); }
        public static int Kill(object targetOrId, bool complete = false)
        {
            Tween[] hit = active.Where(t => Matches(t, targetOrId)).ToArray();
            foreach (Tween t in hit) t.Kill(complete);
            return hit.Length;
        }
        public static int KillAll(bool complete = false) { return Kill(null, complete); }
        public static int Complete(object targetOrId) { Tween[] hit = active.Where(t => Matches(t, targetOrId)).ToArray(); foreach (Tween t in hit) t.Complete(); return hit.Length; }
        public static int Pause(object targetOrId) { Tween[] hit = active.Where(t => Matches(t, targetOrId)).ToArray(); foreach (Tween t in hit) t.Pause(); return hit.Length; }
        public static int Play(object targetOrId) { Tween[] hit = active.Where(t => Matches(t, targetOrId)).ToArray(); foreach (Tween t in hit) t.Play(); return hit.Length; }
        public static int Restart(object targetOrId) { Tween[] hit = active.Where(t => Matches(t, targetOrId)).ToArray(); foreach (Tween t in hit) t.Restart(); return hit.Length; }
        public static int PauseAll() { return Pause(null); }
        public static int PlayAll() { return Play(null); }
        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            // A tween with no target never counts here even when its id matches, unlike DOTween,
            // which also matches tweens by id alone.
            return active.Any(t => t.target != null && Matches(t, targetOrId) && !t.killed && !t.complete && (!alsoCheckIfIsPlaying || t.playing));
        }
        public static int TotalPlayingTweens() { return active.Count(t => t.playing && !t.complete); }
        public static List<Tween> TweensByTarget(object target, bool playingOnly = false) { return active.Where(t => Equals(t.target, target) && (!playingOnly || t.playing)).ToList(); }

        internal static TweenerCore<T, T, NoOptions> Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> sub)
        {
            return new TweenerCore<T, T, NoOptions> { getter = getter, setter = setter, endValue = endValue, duration = duration, toValue = v => v, fromValue = v => v, lerp = lerp, add = add, sub = sub };
        }
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions> { getter = getter, setter = setter, endValue = endValue, duration = duration, toValue = v => v, fromValue = v => v, lerp = Mathf.LerpUnclamped, add = (a, b) => a + b, sub = (a, b) => a - b };
        }
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int, float, NoOptions> { getter = getter, setter = setter, endValue = endValue, duration = duration, toValue = v => v, fromValue = v => Mathf.RoundToInt(v), lerp = Mathf.LerpUnclamped, add = (a, b) => a + b, sub = (a, b) => a - b };
        }
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) { return Make(getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b, (a, b) => a - b); }
        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b); }
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) { return Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b); }
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return new TweenerCore<Color, float, NoOptions> { getter = getter, setter = c => { }, endValue = endValue, duration = duration, toValue = c => c.a, fromValue = a => { Color c = getter(); c.a = a; setter(c); return c; }, lerp = Mathf.LerpUnclamped, add = (a, b) => a + b, sub = (a, b) => a - b };
        }
    }

    public struct NoOptions { }
    public struct FloatOptions { public bool snapping; }
    public struct VectorOptions { public AxisConstraint axisConstraint; public bool snapping; }
    public struct QuaternionOptions { public RotateMode rotateMode; }
    namespace Plugins.Options
    {
        public struct PathOptions { public bool isClosedPath; public float lookAhead; }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence();
            s.AppendInterval(delay).OnComplete(callback);
            s.independent = ignoreTimeScale;
            return s;
        }
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float v = from;
            return DOTween.To(() => v, x => { v = x; onVirtualUpdate(x); }, to, duration);
        }
    }

    /// <summary>Robert Penner's easing equations, as DOTween names them.</summary>
    static class EaseCurve
    {
        const float HalfPi = Mathf.PI / 2f;
        static float Bounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
        public static float Evaluate(Ease ease, float t, float overshoot, float period)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            float s = overshoot;
            float p = period > 0f ? period : 0.3f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * HalfPi);
                case Ease.OutSine: return Mathf.Sin(t * HalfPi);
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1f; return t * t * t + 1f;
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: t -= 1f; return 1f - t * t * t * t;
                case Ease.InOutQuart: if (t < 0.5f) return 8f * t * t * t * t; t -= 1f; return 1f - 8f * t * t * t * t;
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: t -= 1f; return 1f + t * t * t * t * t;
                case Ease.InOutQuint: if (t < 0.5f) return 16f * t * t * t * t * t; t -= 1f; return 1f + 16f * t * t * t * t * t;
                case Ease.InExpo: return Mathf.Pow(2f, 10f * (t - 1f));
                case Ease.OutExpo: return 1f - Mathf.Pow(2f, -10f * t);
                case Ease.InOutExpo: return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
                case Ease.InCirc: return 1f - Mathf.Sqrt(1f - t * t);
                case Ease.OutCirc: t -= 1f; return Mathf.Sqrt(1f - t * t);
                case Ease.InOutCirc: return t < 0.5f ? 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)) : 0.5f * (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
                case Ease.InElastic: t -= 1f; return -(Mathf.Pow(2f, 10f * t) * Mathf.Sin((t - p / 4f) * 2f * Mathf.PI / p));
                case Ease.OutElastic: return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - p / 4f) * 2f * Mathf.PI / p) + 1f;
                case Ease.InOutElastic: return t < 0.5f ? 0.5f * Evaluate(Ease.InElastic, 2f * t, s, p) : 0.5f + 0.5f * Evaluate(Ease.OutElastic, 2f * t - 1f, s, p);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.InOutBack: return t < 0.5f ? 0.5f * Evaluate(Ease.InBack, 2f * t, s * 1.525f, p) : 0.5f + 0.5f * Evaluate(Ease.OutBack, 2f * t - 1f, s * 1.525f, p);
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2f * t)) : 0.5f * Bounce(2f * t - 1f) + 0.5f;
                case Ease.INTERNAL_Zero: return 1f;
                // The flash eases, Unset and INTERNAL_Custom all fall back to the OutQuad curve
                // here, unlike DOTween, which gives the flash eases curves of their own.
                default: return -t * (t - 2f);
            }
        }
    }
}

namespace DG.Tweening.Core.PathCore
{
    /// <summary>Waypoints joined by straight lines or a Catmull-Rom curve, walked at constant speed.</summary>
    public class Path
    {
        readonly List<Vector3> samples = new List<Vector3>();
        readonly List<float> lengths = new List<float>();
        public float length { get; private set; }
        public Vector3[] wps;

        public Path(PathType type, Vector3[] waypoints, int resolution)
        {
            wps = waypoints;
            int res = type == PathType.Linear ? 1 : Math.Max(resolution, 1);
            for (int i = 0; i < waypoints.Length - 1; i++)
                for (int k = 0; k < res; k++)
                {
                    float t = (float)k / res;
                    // Every path type other than Linear is sampled as Catmull-Rom here, so
                    // CubicBezier waypoints are never read as control points the way DOTween reads
                    // them.
                    samples.Add(type == PathType.Linear ? waypoints[i] : CatmullRom(waypoints, i, t));
                }
            samples.Add(waypoints[waypoints.Length - 1]);
            lengths.Add(0f);
            for (int i = 1; i < samples.Count; i++) lengths.Add(lengths[i - 1] + Vector3.Distance(samples[i - 1], samples[i]));
            length = lengths[lengths.Count - 1];
        }
        static Vector3 CatmullRom(Vector3[] w, int i, float t)
        {
            Vector3 p0 = w[Math.Max(i - 1, 0)], p1 = w[i], p2 = w[i + 1], p3 = w[Math.Min(i + 2, w.Length - 1)];
            return 0.5f * (2f * p1 + (-p0 + p2) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t + (-p0 + 3f * p1 - 3f * p2 + p3) * t * t * t);
        }
        public Vector3 Point(float percentage)
        {
            if (samples.Count == 1 || length <= 0f) return samples[0];
            float d = Mathf.Clamp01(percentage) * length;
            int i = lengths.BinarySearch(d);
            if (i >= 0) return samples[i];
            i = ~i;
            if (i >= samples.Count) return samples[samples.Count - 1];
            float seg = lengths[i] - lengths[i - 1];
            return Vector3.Lerp(samples[i - 1], samples[i], seg > 0f ? (d - lengths[i - 1]) / seg : 0f);
        }
    }
}
