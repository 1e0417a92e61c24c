using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IOSPacker
{
    /// <summary>
    /// Loads the packed scenes and assets: scenes by name, assets from the asset bundles that are loaded.
    /// </summary>
    public static class PackerAssetBundleLoader
    {
        public static void LoadLevel(string levelName, Action complete, bool isAdditive)
        {
            SceneManager.LoadScene(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
            if (complete != null)
                complete();
        }

        public static T Load<T>(string assetName) where T : UnityEngine.Object
        {
            return Talmenix.Alvedex.AssetBundleLoader.Load<T>(assetName);
        }
    }
}
