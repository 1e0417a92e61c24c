// Stand-in for the asset-bundle download service: its server is not reached from this machine, so every download
// completes at once with what is already here (bundle files under the persistent data folder, pets from Resources).
using System;
using System.IO;
using UnityEngine;

public class AssetBundlesDownloader
{
    static AssetBundlesDownloader _instance;

    public static AssetBundlesDownloader Instance
    {
        get { return _instance ?? (_instance = new AssetBundlesDownloader()); }
    }

    public string GetPetSceneKey
    {
        get { return "宠物场景.unity3d"; }
    }

    public string GetFullPath(string key)
    {
        return Path.Combine(Application.persistentDataPath, key);
    }

    public bool LoadPetSceneNew()
    {
        return File.Exists(GetFullPath(GetPetSceneKey));
    }

    public void DownloadPetPackageNew(Action complete)
    {
        complete();
    }

    public void DownloadPoemSceneNew(Action complete)
    {
        complete();
    }

    public GameObject LoadAssetPet(string petName)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>("宠物/" + petName));
    }
}
