/*
 * Static calls lazily create one persistent "[SceneLoader]" object and start a coroutine on it.
 * The coroutine resets the time scale, waits half a second and stops most audio. It then stores
 * the target scene name in LoadingManager.nextSceneName and loads the loading scene through
 * IOSPacker instead of the target scene.
 */
using System.Collections;
using UnityEngine;

public class SceneLoader : MonoBehaviour
{
	public const string TITLE_SCENE_NAME = "欢迎界面";
	public const string LOADING_SCENE_NAME = "paintloading";

	static SceneLoader instance;
	
	public static void GotoTitle()
	{
		sl.GotoTitleScene();
	}

	public static void LoadSceneByName(string name)
	{
        sl.LoadSceneName(name);
	}

	private static SceneLoader sl
	{
		get{
            // DontDestroyOnLoad keeps the object, and so its running coroutine, alive across the
            // scene change it starts.
            if (instance == null)
            {
                // auto add game object and component
                GameObject objSL = new GameObject("[SceneLoader]");
                DontDestroyOnLoad(objSL);
                instance = objSL.AddComponent<SceneLoader>();
            }
            return instance;
		}
	}
	
	public void LoadSceneName(string name)
	{
        StartCoroutine(LoadSceneCoroutine(name));
	}
	
	public void GotoTitleScene()
	{
		LoadSceneName(SceneLoader.TITLE_SCENE_NAME);
	}
	
	void GotoNextScene(string sceneName)
    {
        Time.timeScale = 1.0f;

        // The name is set before LoadLevel, so it is already in place when the loading scene is
        // requested.
        LoadingManager.nextSceneName = sceneName;
		IOSPacker.PackerAssetBundleLoader.LoadLevel(LOADING_SCENE_NAME, null, false);
	}
	
	IEnumerator LoadSceneCoroutine(AsyncOperation ao)
	{
		ao.allowSceneActivation = false;
		if(!ao.isDone)
		{
			yield return null;
		}
		ao.allowSceneActivation = true;
	}
	
	IEnumerator LoadSceneCoroutine(string nextSceneName)
	{
		Time.timeScale = 1;
        // WaitForSeconds uses scaled time, so with a timeScale of 0 this wait would never end; the
        // reset above lets it finish.
        yield return new WaitForSeconds(0.5f);
        MuteAllSound();
		GotoNextScene(nextSceneName);
	}

	/// <summary>
	/// 场景跳转前调用.静音全部声音.
	/// </summary>
	void MuteAllSound()
	{
		// get all the audio sources.
		AudioSource[] allSource = GameObject.FindObjectsOfType<AudioSource>();
		
		// mute all the sources.
		foreach(AudioSource asItem in allSource)
		{
			// 只停止hideFlags不含hideall的声音, 即没有框架相关的sound.
			int hideall = (int)HideFlags.DontSave;
			// A source is skipped if its hideFlags share any bit with DontSave. HideAndDontSave
			// contains those bits, so a source with that flag keeps playing.
			if((asItem.hideFlags & (HideFlags)hideall) > 0)
			{
				continue;
			}
			asItem.Stop();
		}
	}
}
