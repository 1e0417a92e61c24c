using System;
using UnityEngine;

public static class ResourcesExtension
{
    /// <summary>
    /// Locates the asset.
    /// </summary>
    /// <param name="path">Path.</param>
    /// <param name="action">Action.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static void LoadAssetAsync<T>(string path, Action<ResourceRequest> action) where T : UnityEngine.Object
    {
        // T only filters the load. The callback gets the ResourceRequest itself, not a typed
        // asset.
        ResourceRequest request = Resources.LoadAsync<T>(path);
        GlobalGameObject.Instance.InvokeWaitForYieldInstruction(action, request);
    }

}
