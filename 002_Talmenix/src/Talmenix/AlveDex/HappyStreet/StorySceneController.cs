using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// A story's scenes in order. LoadScene goes on to the scene after the one loaded, and from the last back to the
    /// street. It lasts across the loads.
    /// </summary>
    public class StorySceneController<T> : Singleton<T> where T : MonoBehaviour
    {
        [Header("故事的场景，按顺序")]
        public List<string> SceneList = new List<string>();

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void LoadScene()
        {
            int next = SceneList.IndexOf(Utility.loadedLevelName) + 1;
            if (next < SceneList.Count)
                StoryAssetbundleLoader.Instance.LoadLevel(SceneList[next]);
            else
                StoryAssetbundleLoader.Instance.LoadBackToStreet();
        }
    }

    public class FireWorkController : StorySceneController<FireWorkController>
    {
    }

    public class ShadowMasterController : StorySceneController<ShadowMasterController>
    {
    }

    public class BroilController : StorySceneController<BroilController>
    {
    }
}
