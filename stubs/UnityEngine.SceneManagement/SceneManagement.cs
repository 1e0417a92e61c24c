// Stand-in for the Unity engine (UnityEngine.SceneManagement): loading a scene ends the current scene's objects and
// makes the named scene the active one; the scene's own content does not exist here.
using System;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return name != null; }
        public GameObject[] GetRootGameObjects() { return System.Linq.Enumerable.ToArray(Player.RootObjects()); }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "Main", buildIndex = 0 };
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// Always 1 here, even after additive loads, which Unity would count.
        /// </summary>
        public static int sceneCount { get { return 1; } }
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Player.Tell("scene loaded: " + sceneName);
            if (mode == LoadSceneMode.Single) Player.UnloadScene();
            // Each load adds one to the previous build index, where Unity gives the loaded scene's
            // index from the build settings.
            active = new Scene { name = sceneName, buildIndex = active.buildIndex + 1 };
            Time.levelLoadTime = Time.time;
            sceneLoaded?.Invoke(active, mode);
            foreach (GameObject g in Player.RootObjects())
                foreach (var mb in g.GetComponentsInChildren<MonoBehaviour>())
                    Messages.Send(mb, "OnLevelWasLoaded", active.buildIndex);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { LoadScene(sceneName, mode); return new AsyncOperation(); }
        /// <summary>
        /// Nothing is unloaded in this stub, unlike Unity.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return new AsyncOperation(); }
        public static Scene GetSceneByName(string name) { return name == active.name ? active : new Scene(); }
        internal static void Reset() { active = new Scene { name = "Main", buildIndex = 0 }; }
    }
}
