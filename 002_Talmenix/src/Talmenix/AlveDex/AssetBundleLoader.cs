/*
 * Loads asset bundles from the streaming assets on a coroutine of one lazily created loader
 * object, and keeps each bundle that loaded in a static list. Load searches them in load order and
 * returns the first match; Unload frees them all and empties the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Talmenix.Alvedex
{
    /// <summary>
    /// Loads a scene's asset bundle from the streaming assets and hands out the assets of the loaded bundles.
    /// </summary>
    public class AssetBundleLoader : MonoBehaviour
    {
        private static AssetBundleLoader main;
        private static readonly List<AssetBundle> _assetBundles = new List<AssetBundle>();

        public static AssetBundleLoader Main
        {
            get
            {
                if (main == null)
                {
                    // Created on first use; the loading coroutines run on this object, so they
                    // stop if it is destroyed.
                    main = new GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
                }
                return main;
            }
        }

        public void LoadAssetBundle(string assetBundleName, Action complete)
        {
            StartCoroutine(Loading(assetBundleName, complete));
        }

        private IEnumerator Loading(string assetBundleName, Action complete)
        {
            var request = AssetBundle.LoadFromFileAsync(Path.Combine(Application.streamingAssetsPath, assetBundleName));
            yield return request;
            // A failed load gives a null bundle, which is skipped; complete still runs, and Load
            // then finds nothing in it.
            if (request.assetBundle != null)
                _assetBundles.Add(request.assetBundle);
            if (complete != null)
                complete();
        }

        /// <summary>
        /// The first loaded bundle's asset of this name, or null when no bundle is loaded.
        /// </summary>
        public static T Load<T>(string assetName) where T : UnityEngine.Object
        {
            foreach (var assetBundle in _assetBundles)
            {
                var asset = assetBundle.LoadAsset<T>(assetName);
                if (asset != null)
                    return asset;
            }
            return null;
        }

        public static void Unload()
        {
            foreach (var assetBundle in _assetBundles)
            {
                // false keeps assets already taken from the bundle alive.
                assetBundle.Unload(false);
            }
            _assetBundles.Clear();
        }
    }
}
