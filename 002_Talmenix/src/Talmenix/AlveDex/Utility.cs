using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Talmenix.Alvedex
{
    public static class Utility
    {
        public static int Range(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// A random number from min up to max (not included) that is not in exclude; when every number is excluded,
        /// any number of the range.
        /// </summary>
        public static int Range(int min, int max, int[] exclude)
        {
            var candidates = new List<int>();
            for (int i = min; i < max; i++)
            {
                if (Array.IndexOf(exclude, i) < 0)
                    candidates.Add(i);
            }
            if (candidates.Count == 0)
                return Range(min, max);
            return candidates[UnityEngine.Random.Range(0, candidates.Count)];
        }

        /// <summary>
        /// Opens the loading scene, whose LoadingManager then loads the scene asked for.
        /// </summary>
        public static void LoadLevel(string sceneName, string loadingSceneName)
        {
            LoadingManager.nextSceneName = sceneName;
            SceneManager.LoadScene(loadingSceneName);
        }

        public static string loadedLevelName
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        public static void Event(string eventId)
        {
            Talmenix.Product.Analytics.Event(eventId, new Dictionary<string, string>());
        }

        /// <summary>
        /// The touched object grows by scale and back again over time, then complete runs.
        /// </summary>
        public static void TweenTouchObjScale(Transform target, float scale, float time, Action complete = null)
        {
            TweenTouchScale(target, scale, time, complete);
        }

        /// <summary>
        /// ignoreTimeScale: the UI still answers while the game is paused.
        /// </summary>
        public static void TweenTouchUIScale(Transform target, float scale, float time, Action complete = null, bool ignoreTimeScale = false)
        {
            TweenTouchScale(target, scale, time, complete, ignoreTimeScale);
        }

        private static void TweenTouchScale(Transform target, float scale, float time, Action complete, bool ignoreTimeScale = false)
        {
            target.DOKill(true);
            target.DOScale(target.localScale * scale, time / 2).SetLoops(2, LoopType.Yoyo).SetUpdate(ignoreTimeScale).OnComplete(() =>
            {
                if (complete != null)
                    complete();
            });
        }

        public static AssetBundle CreateAssetBundleFromFile(string path)
        {
            return AssetBundle.LoadFromFile(path);
        }

        public static void CreateAssetBundleFromFile(string path, Action<AssetBundle> complete)
        {
            var assetBundle = CreateAssetBundleFromFile(path);
            if (complete != null)
                complete(assetBundle);
        }

        public static T DeserializeXml<T>(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Dresses the body in the model's skinned meshes: each one is copied under the body and bound to the body's
        /// bones of the same names.
        /// </summary>
        public static void AddSkinnedMeshFromModle(Transform body, Transform model)
        {
            var bones = new Dictionary<string, Transform>();
            foreach (var bone in body.GetComponentsInChildren<Transform>(true))
            {
                if (!bones.ContainsKey(bone.name))
                    bones.Add(bone.name, bone);
            }
            foreach (var source in model.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                var part = new GameObject(source.name);
                part.transform.SetParent(body, false);
                var renderer = part.AddComponent<SkinnedMeshRenderer>();
                renderer.sharedMesh = source.sharedMesh;
                renderer.sharedMaterials = source.sharedMaterials;
                var partBones = new Transform[source.bones.Length];
                for (int i = 0; i < partBones.Length; i++)
                {
                    Transform bone;
                    partBones[i] = source.bones[i] != null && bones.TryGetValue(source.bones[i].name, out bone) ? bone : null;
                }
                renderer.bones = partBones;
                if (source.rootBone != null && bones.ContainsKey(source.rootBone.name))
                    renderer.rootBone = bones[source.rootBone.name];
            }
        }
    }
}
