using UnityEngine;
using UnityEngine.SceneManagement;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// Loads the story scenes, and the street they start from. It lasts across the loads.
    /// </summary>
    public class StoryAssetbundleLoader : Singleton<StoryAssetbundleLoader>
    {
        [Header("主街道场景")]
        public string StreetScene = "主街道";

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void LoadLevel(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
        }

        public void LoadBackToStreet()
        {
            LoadLevel(StreetScene);
        }
    }
}
