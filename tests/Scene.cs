using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

namespace Talmenix.Tests
{
    /// <summary>Builds the objects that a missing scene would hold: the behaviour as play starts it, and each placeholder
    /// behaviour that this makes filled in turn the same way.</summary>
    static class Scene
    {
        public static T Start<T>(params string[] makes) where T : MonoBehaviour
        {
            return (T)Play.Host.Start(typeof(T).FullName, makes.Select(m => "make " + m), FillAll);
        }

        /// <summary>As Start, with a step after the filling and before anything wakes, for what the scene's files would hold.</summary>
        public static T Start<T>(System.Action beforeWake, params string[] makes) where T : MonoBehaviour
        {
            return (T)Play.Host.Start(typeof(T).FullName, makes.Select(m => "make " + m), b => { FillAll(b); beforeWake(); });
        }

        /// <summary>The first component of a kind, also on an object not yet awake.</summary>
        public static C Asleep<C>() where C : Component
        {
            return Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<C>(true)).First();
        }

        static void FillAll(MonoBehaviour behaviour)
        {
            var filled = new HashSet<MonoBehaviour> { behaviour };
            while (true)
            {
                var next = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)).Where(b => filled.Add(b)).ToList();
                if (next.Count == 0) return;
                foreach (var b in next)
                {
                    Link(b);
                    Play.Host.Fill(b);
                }
            }
        }

        // a reference to a behaviour of a kind the scene already holds points at that one, as the scene would have it
        static void Link(MonoBehaviour b)
        {
            for (System.Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) || (f.GetValue(b) as Object)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    var existing = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren(f.FieldType, true)).FirstOrDefault();
                    if (existing != null) f.SetValue(b, existing);
                }
        }

        public static Transform Child(Transform parent, string name, Vector3 position)
        {
            var t = parent is RectTransform ? new GameObject(name, typeof(RectTransform)).transform : new GameObject(name).transform;
            t.SetParent(parent, false);
            t.position = position;
            return t;
        }

        /// <summary>A tap at a world point, as seen by the main camera, down in one frame and up in the next.</summary>
        public static void Tap(Vector3 world)
        {
            Input.SetMouse(Camera.main.WorldToScreenPoint(world));
            Input.PressMouse(0);
            Player.Frame();
            Input.ReleaseMouse(0);
            Player.Frame();
        }

        /// <summary>Runs frames until the condition holds, at most the given seconds; true if it held.</summary>
        public static bool Until(System.Func<bool> condition, float seconds)
        {
            for (int i = 0; i < seconds * 30; i++)
            {
                if (condition()) return true;
                Player.Frame();
            }
            return condition();
        }
    }
}
