/*
 * On start, frees unused assets and loads a scene named by the inspector field, else the static
 * nextSceneName, else the default.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

    public string sceneName = string.Empty;
    public string defaultSceneName = "paintloading";

    public static string nextSceneName = string.Empty;

	void Start () {
        Load();
	}

    public void Load()
    {
        Resources.UnloadUnusedAssets();
        // For example, if sceneName and nextSceneName are both empty, the next check picks
        // defaultSceneName.
        sceneName = string.IsNullOrEmpty(sceneName) ? nextSceneName : sceneName;
        if (string.IsNullOrEmpty(sceneName))
        {
            sceneName = defaultSceneName;
        }
        IOSPacker.PackerAssetBundleLoader.LoadLevel(sceneName, null, false);
    }

    private IEnumerator UntilLoadingDoneCoroutine(AsyncOperation ao)
    {
        yield return null;
        ao.allowSceneActivation = true;
    }
}
