// Stand-in for the DragonBones Unity runtime (DragonBones): an armature whose animations play over time (one second a
// loop, as no skeleton data exists here) and dispatch the "loopComplete" and "complete" events to their listeners.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace DragonBones
{
    /// <summary>
    /// Update advances the current animation by scaled frame time, counts finished one-second loops
    /// against playTimes, and passes events to the listeners registered for each type; Play
    /// replaces the current state.
    /// </summary>
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    public class AnimationState
    {
        public string name;
        public int playTimes;
        public int currentPlayTimes;
        public float currentTime;
        public float totalTime = 1f;
        public bool isCompleted { get { return playTimes > 0 && currentPlayTimes >= playTimes; } }
        public bool isPlaying { get { return !isCompleted; } }
    }

    public class EventObject
    {
        public const string START = "start", LOOP_COMPLETE = "loopComplete", COMPLETE = "complete";
        public string type;
        public AnimationState animationState;
        public Armature armature;
    }

    public class Armature { public string name; }

    public class Animation
    {
        internal AnimationState current;
        public string lastAnimationName { get { return current?.name; } }
        public AnimationState lastAnimationState { get { return current; } }
        public bool isPlaying { get { return current != null && current.isPlaying; } }
        public bool isCompleted { get { return current == null || current.isCompleted; } }
        public float timeScale = 1f;
        internal string owner;

        /// <summary>playTimes: 0 or less loops for ever (-1 uses the animation's default, which loops here too).</summary>
        public AnimationState Play(string animationName = null, int playTimes = -1)
        {
            current = new AnimationState { name = animationName ?? lastAnimationName, playTimes = playTimes };
            Player.Tell(owner + " armature plays " + current.name + (playTimes > 0 ? " x" + playTimes : " (loop)"));
            return current;
        }
        /// <summary>
        /// fadeInTime is ignored here, so the new animation replaces the old at once instead of
        /// blending in as in DragonBones.
        /// </summary>
        public AnimationState FadeIn(string animationName, float fadeInTime = -1f, int playTimes = -1) { return Play(animationName, playTimes); }
        public void Stop(string animationName = null) { if (current != null) current.playTimes = current.currentPlayTimes = 1; }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        readonly Dictionary<string, List<ListenerDelegate<EventObject>>> listeners = new Dictionary<string, List<ListenerDelegate<EventObject>>>();
        readonly Animation anim = new Animation();
        public string armatureName;
        public Armature armature { get { return new Armature { name = armatureName ?? name }; } }
        public Animation animation { get { anim.owner = name; return anim; } }

        public void AddDBEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (!listeners.TryGetValue(type, out var list)) listeners[type] = list = new List<ListenerDelegate<EventObject>>();
            list.Add(listener);
        }
        public void RemoveDBEventListener(string type, ListenerDelegate<EventObject> listener) { if (listeners.TryGetValue(type, out var list)) list.Remove(listener); }
        public bool HasDBEventListener(string type) { return listeners.TryGetValue(type, out var list) && list.Count > 0; }

        void Dispatch(string type, AnimationState state)
        {
            if (!listeners.TryGetValue(type, out var list)) return;
            var e = new EventObject { type = type, animationState = state, armature = armature };
            foreach (var l in list.ToArray()) l(type, e);
        }

        void Update()
        {
            // Only loopComplete and complete are ever dispatched here; the start event that
            // DragonBones sends when an animation begins never fires.
            AnimationState s = anim.current;
            if (s == null || s.isCompleted) return;
            s.currentTime += Time.deltaTime * anim.timeScale;
            while (s.currentTime >= s.totalTime && !s.isCompleted && anim.current == s)
            {
                s.currentTime -= s.totalTime;
                s.currentPlayTimes++;
                Dispatch(EventObject.LOOP_COMPLETE, s);
                if (s.isCompleted) Dispatch(EventObject.COMPLETE, s);
            }
        }
    }
}
