using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace Talmenix.Tests
{
    /// <summary>Builds the objects that a missing scene would hold, as play starts them.</summary>
    static class Scene
    {
        public static T Start<T>(params string[] makes) where T : MonoBehaviour
        {
            return (T)global::Play.Host.Start(typeof(T).FullName, makes.Select(m => "make " + m));
        }

        /// <summary>As Start, with a step after the filling and before anything wakes, for what the scene's files would hold.</summary>
        public static T Start<T>(System.Action beforeWake, params string[] makes) where T : MonoBehaviour
        {
            return (T)global::Play.Host.Start(typeof(T).FullName, makes.Select(m => "make " + m), b => beforeWake());
        }

        /// <summary>A run of play with the behaviour and these actions, as its command line takes them; "@name" is a file of
        /// play/. The world stays as the run leaves it.</summary>
        public static T Play<T>(params string[] actions) where T : MonoBehaviour
        {
            return (T)global::Play.Host.Run(typeof(T).FullName, actions.Select(a => a.StartsWith("@") ? "@" + System.IO.Path.Combine(System.AppContext.BaseDirectory, a.Substring(1)) : a));
        }

        /// <summary>What play prints for this command line; code is its exit code.</summary>
        public static string Printed(out int code, params string[] args)
        {
            var was = System.Console.Out;
            var printed = new System.IO.StringWriter();
            System.Console.SetOut(printed);
            try
            {
                code = global::Play.Program.Main(args);
            }
            finally
            {
                System.Console.SetOut(was);
            }
            return printed.ToString();
        }

        /// <summary>The first component of a kind, also on an object not yet awake.</summary>
        public static C Asleep<C>() where C : Component
        {
            return Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<C>(true)).First();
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
