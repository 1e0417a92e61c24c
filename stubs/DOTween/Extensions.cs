// Stand-in for DOTween (DG.Tweening): the settings chain (SetEase, SetLoops, OnComplete ...), sequences' Append/Join/
// Insert, and the shortcuts on Transform, RectTransform, Camera, Material, UI graphics and audio.
using System;
using System.Linq;
using DG.Tweening.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.ease = ease; t.overshoot = overshoot; return t; }
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { t.ease = ease; t.overshoot = amplitude; t.period = period; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetAutoKill<T>(this T t) where T : Tween { t.autoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
        /// <summary>
        /// This stub ignores updateType and stores only the independent flag; DOTween uses
        /// updateType to run the tween in its normal, late, fixed or manual update.
        /// </summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { t.independent = isIndependentUpdate; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.relative = isRelative; return t; }
        /// <summary>
        /// The stub drops the recyclable flag; in DOTween it decides whether a killed tween goes
        /// back to the pool for reuse.
        /// </summary>
        public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween { return t; }
        /// <summary>
        /// Both SetSpeedBased overloads leave the tween unchanged here, so duration stays in
        /// seconds; in DOTween a speed-based tween reads its duration as units per second.
        /// </summary>
        public static T SetSpeedBased<T>(this T t) where T : Tween { return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { t.onPause = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { t.onRewind = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T From<T>(this T t) where T : Tweener { t.isFrom = true; return t; }
        public static T From<T>(this T t, bool isRelative) where T : Tweener { t.isFrom = true; t.relative = isRelative; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.Pause(); return t; }
        public static T Play<T>(this T t) where T : Tween { t.Play(); return t; }
        /// <summary>
        /// The stub ignores lockPosition and lockRotation; DOTween uses them to hold the chosen
        /// axes of position and rotation still along the path.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> SetOptions(this TweenerCore<Vector3, Path, PathOptions> t, bool closePath, AxisConstraint lockPosition = AxisConstraint.None, AxisConstraint lockRotation = AxisConstraint.None) { t.plugOptions.isClosedPath = closePath; return t; }
        /// <summary>
        /// The stub ignores stableZRotation and keeps only lookAhead; DOTween uses stableZRotation
        /// to stop the target from rotating on its Z axis.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t, float lookAhead, bool stableZRotation = false) { t.plugOptions.lookAhead = lookAhead; return t; }
        public static TweenerCore<float, float, FloatOptions> SetOptions(this TweenerCore<float, float, FloatOptions> t, bool snapping) { t.plugOptions.snapping = snapping; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.lastEnd, t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { float end = s.lastEnd; s.Add(s.lastStart, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
        public static Sequence Prepend(this Sequence s, Tween t) { float d = t.FullDuration; s.Shift(d); s.Add(0f, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.lastEnd += interval; s.span = Mathf.Max(s.span, s.lastEnd); return s; }
        public static Sequence PrependInterval(this Sequence s, float interval) { s.Shift(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.callbacks.Add(new System.Collections.Generic.KeyValuePair<float, TweenCallback>(s.lastEnd, callback)); return s; }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { s.callbacks.Add(new System.Collections.Generic.KeyValuePair<float, TweenCallback>(atPosition, callback)); s.span = Mathf.Max(s.span, atPosition); return s; }
        public static Sequence JoinCallback(this Sequence s, TweenCallback callback) { return s.InsertCallback(s.lastStart, callback); }
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions> { target = target, getter = g, setter = s, endValue = end, duration = d, toValue = v => v, fromValue = v => v, lerp = Vector3.LerpUnclamped, add = (a, b) => a + b, sub = (a, b) => a - b };
        }
        static TweenerCore<float, float, FloatOptions> F(object target, DOGetter<float> g, DOSetter<float> s, float end, float d)
        {
            var t = DOTween.To(g, s, end, d);
            t.target = target;
            return t;
        }
        static TweenerCore<Color, Color, NoOptions> C(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float d)
        {
            return new TweenerCore<Color, Color, NoOptions> { target = target, getter = g, setter = s, endValue = end, duration = d, toValue = v => v, fromValue = v => v, lerp = (a, b, t) => a + (b - a) * t, add = (a, b) => a + b, sub = (a, b) => a - b };
        }
        static TweenerCore<Color, float, NoOptions> Alpha(object target, DOGetter<Color> g, DOSetter<Color> s, float end, float d)
        {
            return new TweenerCore<Color, float, NoOptions> { target = target, getter = g, setter = c => { }, endValue = end, duration = d, toValue = c => c.a, fromValue = a => { Color c = g(); c.a = a; s(c); return c; }, lerp = Mathf.LerpUnclamped, add = (a, b) => a + b, sub = (a, b) => a - b };
        }

        // Transform
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform t, Vector3 end, float d, bool snapping = false) { return V3(t, () => t.position, v => t.position = v, end, d); }
        /// <summary>
        /// Every shortcut in this stub ignores snapping; DOTween rounds the tweened values to whole
        /// numbers when snapping is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform t, float end, float d, bool snapping = false) { return V3(t, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(end, 0, 0), d).Axis(0); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform t, float end, float d, bool snapping = false) { return V3(t, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, end, 0), d).Axis(1); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform t, float end, float d, bool snapping = false) { return V3(t, () => t.position, v => t.position = new Vector3(t.position.x, t.position.y, v.z), new Vector3(0, 0, end), d).Axis(2); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform t, Vector3 end, float d, bool snapping = false) { return V3(t, () => t.localPosition, v => t.localPosition = v, end, d); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform t, float end, float d, bool snapping = false) { return V3(t, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), new Vector3(end, 0, 0), d).Axis(0); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform t, float end, float d, bool snapping = false) { return V3(t, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), new Vector3(0, end, 0), d).Axis(1); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform t, float end, float d, bool snapping = false) { return V3(t, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, v.z), new Vector3(0, 0, end), d).Axis(2); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, Vector3 end, float d) { return V3(t, () => t.localScale, v => t.localScale = v, end, d); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, float end, float d) { return t.DOScale(new Vector3(end, end, end), d); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform t, float end, float d) { return V3(t, () => t.localScale, v => t.localScale = new Vector3(v.x, t.localScale.y, t.localScale.z), new Vector3(end, 0, 0), d).Axis(0); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform t, float end, float d) { return V3(t, () => t.localScale, v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0, end, 0), d).Axis(1); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform t, float end, float d) { return V3(t, () => t.localScale, v => t.localScale = new Vector3(t.localScale.x, t.localScale.y, v.z), new Vector3(0, 0, end), d).Axis(2); }

        // a single-axis tween keeps the other two axes of the start value
        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(this TweenerCore<Vector3, Vector3, VectorOptions> t, int axis)
        {
            t.custom = (tw, p) => { Vector3 s = tw.startValue; Vector3 e = s; e[axis] = tw.endValue[axis]; tw.setter(Vector3.LerpUnclamped(s, e, p)); };
            t.plugOptions.axisConstraint = axis == 0 ? AxisConstraint.X : axis == 1 ? AxisConstraint.Y : AxisConstraint.Z;
            return t;
        }

        static Tweener Rot(Transform t, bool local, Quaternion endQ, Vector3 endEuler, float d, RotateMode mode)
        {
            Quaternion start = Quaternion.identity;
            Vector3 startEuler = Vector3.zero;
            var tw = new TweenerCore<Quaternion, Vector3, QuaternionOptions>
            {
                target = t, duration = d, endValue = endEuler,
                getter = () => local ? t.localRotation : t.rotation, setter = q => { if (local) t.localRotation = q; else t.rotation = q; },
                toValue = q => q.eulerAngles, fromValue = Quaternion.Euler, lerp = Vector3.LerpUnclamped, add = (a, b) => a + b, sub = (a, b) => a - b
            };
            tw.plugOptions.rotateMode = mode;
            tw.custom = (x, p) =>
            {
                if (mode == RotateMode.Fast) x.setter(Quaternion.SlerpUnclamped(start, endQ, p));
                else if (mode == RotateMode.FastBeyond360) x.setter(Quaternion.Euler(Vector3.LerpUnclamped(startEuler, endEuler, p)));
                else if (mode == RotateMode.LocalAxisAdd) x.setter(start * Quaternion.Euler(endEuler * p));
                else x.setter(Quaternion.Euler(endEuler * p) * start);
            };
            tw.beginHook = () => { start = tw.getter(); startEuler = start.eulerAngles; };
            return tw;
        }
        public static Tweener DORotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast) { return Rot(t, false, Quaternion.Euler(end), end, d, mode); }
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast) { return Rot(t, true, Quaternion.Euler(end), end, d, mode); }
        public static Tweener DORotateQuaternion(this Transform t, Quaternion end, float d) { return Rot(t, false, end, end.eulerAngles, d, RotateMode.Fast); }
        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion end, float d) { return Rot(t, true, end, end.eulerAngles, d, RotateMode.Fast); }
        public static Tweener DOLookAt(this Transform t, Vector3 towards, float d, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            Vector3 dir = towards - t.position;
            if (axisConstraint == AxisConstraint.Y) dir.y = 0f;
            Quaternion end = dir.sqrMagnitude > 0f ? Quaternion.LookRotation(dir, up ?? Vector3.up) : t.rotation;
            return Rot(t, false, end, end.eulerAngles, d, RotateMode.Fast);
        }

        // shake and punch: an offset that dies away and ends where the value began
        static Tweener Wobble(Transform t, DOGetter<Vector3> g, DOSetter<Vector3> s, float d, Vector3 strength, int vibrato, bool shake)
        {
            var tw = V3(t, g, s, Vector3.zero, d);
            tw.ease = Ease.Linear;
            var rnd = new System.Random(vibrato * 7919 + (int)(d * 1000));
            tw.custom = (x, p) =>
            {
                if (p >= 1f) { x.setter(x.startValue); return; }
                float wave = Mathf.Sin(p * vibrato * Mathf.PI);
                Vector3 dir = shake ? new Vector3((float)rnd.NextDouble() * 2f - 1f, (float)rnd.NextDouble() * 2f - 1f, (float)rnd.NextDouble() * 2f - 1f) : Vector3.one * wave;
                x.setter(x.startValue + Vector3.Scale(strength, dir) * (1f - p));
            };
            return tw;
        }
        public static Tweener DOShakePosition(this Transform t, float d, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true) { return t.DOShakePosition(d, Vector3.one * strength, vibrato, randomness, snapping, fadeOut); }
        /// <summary>
        /// The stub ignores randomness, snapping and fadeOut: the offset always shrinks linearly to
        /// nothing and points in a fresh random direction across all three axes on each update. In
        /// DOTween, randomness limits how far each new direction may turn, and fadeOut false keeps
        /// full strength to the end.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float d, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true) { return Wobble(t, () => t.localPosition, v => t.localPosition = v, d, strength, vibrato, true); }
        public static Tweener DOShakeScale(this Transform t, float d, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) { return Wobble(t, () => t.localScale, v => t.localScale = v, d, Vector3.one * strength, vibrato, true); }
        public static Tweener DOShakeScale(this Transform t, float d, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true) { return Wobble(t, () => t.localScale, v => t.localScale = v, d, strength, vibrato, true); }
        public static Tweener DOShakeRotation(this Transform t, float d, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) { return t.DOShakeRotation(d, Vector3.one * strength, vibrato, randomness, fadeOut); }
        public static Tweener DOShakeRotation(this Transform t, float d, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true) { return Wobble(t, () => t.localEulerAngles, v => t.localEulerAngles = v, d, strength, vibrato, true); }
        /// <summary>
        /// The stub ignores elasticity: the punch swings as sin(p·vibrato·π) scaled by 1−p, so with
        /// vibrato 10 it crosses zero every 0.1 of the run whatever the elasticity. DOTween uses
        /// elasticity to set how far the value goes back past its start.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float d, int vibrato = 10, float elasticity = 1f, bool snapping = false) { return Wobble(t, () => t.localPosition, v => t.localPosition = v, d, punch, vibrato, false); }
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float d, int vibrato = 10, float elasticity = 1f) { return Wobble(t, () => t.localScale, v => t.localScale = v, d, punch, vibrato, false); }
        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float d, int vibrato = 10, float elasticity = 1f) { return Wobble(t, () => t.localEulerAngles, v => t.localEulerAngles = v, d, punch, vibrato, false); }
        public static Sequence DOJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float d, bool snapping = false)
        {
            var s = DOTween.Sequence();
            s.target = t;
            Vector3 start = t.position;
            s.Append(DOVirtual.Float(0f, 1f, d, p =>
            {
                float h = Mathf.Abs(Mathf.Sin(p * numJumps * Mathf.PI)) * jumpPower;
                t.position = Vector3.LerpUnclamped(start, end, p) + Vector3.up * h;
            }).SetEase(Ease.Linear));
            s.beginHook = () => start = t.position;
            return s;
        }

        // paths start from where the object stands
        static TweenerCore<Vector3, Path, PathOptions> PathTween(Transform t, bool local, Vector3[] waypoints, float d, PathType type, int resolution)
        {
            DOGetter<Vector3> g = () => local ? t.localPosition : t.position;
            DOSetter<Vector3> s = v => { if (local) t.localPosition = v; else t.position = v; };
            var tw = new TweenerCore<Vector3, Path, PathOptions> { target = t, duration = d, getter = g, setter = s, ease = Ease.OutQuad };
            tw.toValue = v => new Path(type, new[] { v }.Concat(waypoints).ToArray(), resolution);
            tw.fromValue = p => p.Point(0f);
            tw.endValue = tw.toValue(g());
            tw.add = (a, b) => b;
            tw.sub = (a, b) => b;
            tw.lerp = (a, b, p) => b;
            tw.custom = (x, p) => x.setter(x.endValue.Point(p));
            return tw;
        }
        /// <summary>
        /// The stub ignores pathMode and gizmoColor; DOTween uses pathMode to orient the target
        /// when it looks along the path, and gizmoColor to draw the path in the editor.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform t, Vector3[] path, float d, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) { return PathTween(t, false, path, d, pathType, resolution); }
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform t, Vector3[] path, float d, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) { return PathTween(t, true, path, d, pathType, resolution); }

        // RectTransform
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform t, Vector2 end, float d, bool snapping = false) { return V2(t, () => t.sizeDelta, v => t.sizeDelta = v, end, d); }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform t, Vector2 end, float d, bool snapping = false) { return V2(t, () => t.anchoredPosition, v => t.anchoredPosition = v, end, d); }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform t, float end, float d, bool snapping = false) { var tw = V2(t, () => t.anchoredPosition, v => t.anchoredPosition = v, new Vector2(end, 0), d); tw.custom = (x, p) => x.setter(new Vector2(Mathf.LerpUnclamped(x.startValue.x, x.endValue.x, p), t.anchoredPosition.y)); return tw; }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform t, float end, float d, bool snapping = false) { var tw = V2(t, () => t.anchoredPosition, v => t.anchoredPosition = v, new Vector2(0, end), d); tw.custom = (x, p) => x.setter(new Vector2(t.anchoredPosition.x, Mathf.LerpUnclamped(x.startValue.y, x.endValue.y, p))); return tw; }
        static TweenerCore<Vector2, Vector2, VectorOptions> V2(object target, DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, float d)
        {
            return new TweenerCore<Vector2, Vector2, VectorOptions> { target = target, getter = g, setter = s, endValue = end, duration = d, toValue = v => v, fromValue = v => v, lerp = (a, b, p) => a + (b - a) * p, add = (a, b) => a + b, sub = (a, b) => a - b };
        }

        // Camera, Material, UI, audio
        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera c, float end, float d) { return F(c, () => c.fieldOfView, v => c.fieldOfView = v, end, d); }
        public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera c, float end, float d) { return F(c, () => c.orthographicSize, v => c.orthographicSize = v, end, d); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this Material m, Color end, float d) { return C(m, () => m.color, v => m.color = v, end, d); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this Material m, Color end, string property, float d) { return C(m, () => m.GetColor(property), v => m.SetColor(property, v), end, d); }
        public static TweenerCore<Color, float, NoOptions> DOFade(this Material m, float end, float d) { return Alpha(m, () => m.color, v => m.color = v, end, d); }
        public static TweenerCore<Color, float, NoOptions> DOFade(this Material m, float end, string property, float d) { return Alpha(m, () => m.GetColor(property), v => m.SetColor(property, v), end, d); }
        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material m, float end, string property, float d) { return F(m, () => m.GetFloat(property), v => m.SetFloat(property, v), end, d); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this Graphic g, Color end, float d) { return C(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, float, NoOptions> DOFade(this Graphic g, float end, float d) { return Alpha(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this Image g, Color end, float d) { return C(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, float, NoOptions> DOFade(this Image g, float end, float d) { return Alpha(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this Text g, Color end, float d) { return C(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, float, NoOptions> DOFade(this Text g, float end, float d) { return Alpha(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, Color, NoOptions> DOColor(this SpriteRenderer g, Color end, float d) { return C(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<Color, float, NoOptions> DOFade(this SpriteRenderer g, float end, float d) { return Alpha(g, () => g.color, v => g.color = v, end, d); }
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup g, float end, float d) { return F(g, () => g.alpha, v => g.alpha = v, end, d); }
        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image g, float end, float d) { return F(g, () => g.fillAmount, v => g.fillAmount = v, end, d); }
        public static TweenerCore<float, float, FloatOptions> DOValue(this Slider s, float end, float d, bool snapping = false) { return F(s, () => s.value, v => s.value = v, end, d); }
        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource a, float end, float d) { return F(a, () => a.volume, v => a.volume = v, end, d); }
        /// <summary>
        /// The stub ignores richTextEnabled, scrambleMode and scrambleChars: the text is cut with
        /// Substring, so a rich-text tag can show half typed and nothing fills the unrevealed part.
        /// DOTween skips over tags when richTextEnabled is true and fills that part with scramble
        /// characters unless scrambleMode is None.
        /// </summary>
        public static Tweener DOText(this Text t, string end, float d, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            return F(t, () => 0f, v => t.text = end.Substring(0, Mathf.Clamp(Mathf.RoundToInt(v * end.Length), 0, end.Length)), 1f, d);
        }

        // control by target
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Component target) { return DOTween.Complete(target); }
        public static int DOPause(this Component target) { return DOTween.Pause(target); }
        public static int DOPlay(this Component target) { return DOTween.Play(target); }
        /// <summary>
        /// The stub does not pass includeDelay on to DOTween.Restart; DOTween's DORestart uses it
        /// to decide whether the delay plays again.
        /// </summary>
        public static int DORestart(this Component target, bool includeDelay = true) { return DOTween.Restart(target); }
    }
}
