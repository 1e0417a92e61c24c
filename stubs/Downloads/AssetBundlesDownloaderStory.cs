// Stand-in for the story download service: its server is not reached from this machine, so the story start
// resources count as downloaded at once, and the start scene is the street's.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class StoryAssetInfo
{
    public string name;
    public string category;
    public string description;
    public string extra;
}

public class AssetBundlesDownloaderStory
{
    public static string startPrefix = "故事开始";
    static readonly List<string> autoPlayList = new List<string>();
    static AssetBundlesDownloaderStory _instance;

    public static AssetBundlesDownloaderStory Instance
    {
        get { return _instance ?? (_instance = new AssetBundlesDownloaderStory()); }
    }

    public void DownloadStoryStartResources(bool isShowProgress, Action complete, Action fail)
    {
        complete();
    }

    /// <summary>What is left to download; nothing here.</summary>
    public float GetDownLoadProgressResidue(string prefix)
    {
        return 0;
    }

    public string GetStoryFullPath(string key)
    {
        return Path.Combine(Application.persistentDataPath, key);
    }

    public static StoryAssetInfo GetStoryAssetStartScene(string prefix)
    {
        return new StoryAssetInfo { name = prefix, category = ".unity3d", description = prefix, extra = "主街道" };
    }

    public static void RemoveToAutoPlayList(string description)
    {
        autoPlayList.Remove(description);
    }
}
