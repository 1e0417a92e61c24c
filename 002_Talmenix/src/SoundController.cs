/*
 * Static audio helpers that keep one AudioSource per clip on a shared "Sounds" GameObject, created
 * lazily by Init. The clip name serves as the key for skipping duplicates, changing volume and
 * destroying. Non-looping sources are scheduled to destroy themselves once the clip length plus
 * the delay has passed. BackGroundSource marks the music source, which DestorySoundsExceptBGMusic
 * spares. PlayCombineAudioClip instead reuses the single static source, which every play method
 * reassigns.
 */
using UnityEngine;
using Talmenix.Alvedex;
public class SoundController : MonoBehaviour {

	static GameObject soundObject;
	static AudioClip clip;
	static AudioSource source;
	static string path;
	public static AudioSource BackGroundSource;
	public static AudioSource EnvironmentBackGroundSource;
	public static AssetBundle play_bundle;

	/// <summary>
	/// This static field keeps the same GameObject across Init calls, so every play method adds its
	/// sources to one object.
	/// </summary>
	static GameObject nowSoundObject;
	static SoundController instance = null;
	// 初始化
	static void Init()
	{
		if (nowSoundObject!= null) {
			soundObject = nowSoundObject;
		} else {
			soundObject = new GameObject ("Sounds");
			nowSoundObject = soundObject;
		}
	}

	/// <summary>
	/// 设置播放声音的assetbundle
	/// </summary>
	public static void SetSoundAssetBundle()
	{
		// This must run before PlayYinXiao is called with isAssetBundleLoad set to true, because
		// that path loads from play_bundle.
		play_bundle = Utility.CreateAssetBundleFromFile (Application.dataPath + "/AssetBundles/玩具互动/Android/吹泡泡&1.0.unity3d");
	}

	/// <summary>
	/// 卸载播放声音的assetbundle
	/// </summary>
	public static void UnLoadSoundAssetBundle()
	{
		if (play_bundle != null) {
			// Unload(false) frees the bundle but keeps assets already loaded from it.
			play_bundle.Unload (false);
		}
	}
	/// <summary>
	/// A '+' in audioName joins several clips. With path "x/", the name "a+&amp;数字=3" yields the
	/// paths "x/a" and "算术/3", which are passed to AudioUtility.Combine.
	/// </summary>
	public static void PlayCombineAudioClip (string path, string audioName,bool isLoop = false) {
		AudioClip audioClip;
		if (audioName.Contains ("+")) {
			string[] strs = audioName.Split (new char[]{ '+' });
			string[] pathArray = new string[strs.Length];
			for (int i = 0; i < strs.Length; i++) {

				if (strs[i].Contains ("&")) {
					pathArray [i] = GetSpecialPathAndName (strs [i]);
				} else {
					pathArray [i] = path + strs [i];
				}
				Debug.Log (pathArray [i]);
			}
			audioClip = AudioUtility.Combine (pathArray);
		} else {
			audioClip = Resources.Load<AudioClip> (path + audioName);
		}
		// The source is shared with the other play methods, which reassign it. This call therefore
		// reuses whichever source was set last, and adds one to the main camera only when none
		// exists.
		if (source == null) {
			source = Camera.main.gameObject.AddComponent<AudioSource>();
		}
		source.Play (audioClip, 0ul);
		source.loop = isLoop;
	}

	/// <summary>
	/// 获取特殊的名字和路径strings
	/// </summary>
	/// <returns>The special path and name.</returns>
	/// <param name="str_special">String_special.</param>
	private static string GetSpecialPathAndName(string str_special){
		string specialPath = string.Empty;
		string[] sourceStrings = str_special.Split (new char[]{ '=' });
		switch (sourceStrings[0]) {
		case "&数字":
			specialPath = "算术/";
			break;
		}
		return specialPath + sourceStrings [1];
	}

	/** Play
	 *  audioClip : 被播放的音频文件 
	 *  time : 延迟时间
	 *  isImmidiatelyDestroy：是否需要立即销毁
	 *  isLoop：是否需要循环
	 **/
	public static void PlayYinXiao(AudioClip audioClip , float time , bool isImmidiatelyDestroy ,bool isLoop = false)
	{
		Init ();
		// With no sources on the object, the clip plays on a new source straight away, without the
		// duplicate check.
		if(soundObject.GetComponents<AudioSource>().Length == 0)
		{
			source = soundObject.AddComponent<AudioSource>();
			source.clip = audioClip;

			source.playOnAwake = false;
			if(time != 0){
				source.PlayDelayed(time);
			}else{
				source.Play();
			}

			if(isLoop){
				source.loop = true;
			}else{
				// Take a 2-second clip with a 0.5-second delay: the component is removed after 2.5
				// seconds, once playback has ended. Looping sources are never scheduled for
				// removal.
				Destroy(source,audioClip.length + time);
			}
		}else{

			for(int i = 0;i<soundObject.GetComponents<AudioSource>().Length;i++){
				// If a source with this clip name exists, isImmidiatelyDestroy replaces it.
				// Otherwise the call returns, and the running copy keeps playing.
				if(soundObject.GetComponents<AudioSource>()[i].clip != null && soundObject.GetComponents<AudioSource>()[i].clip.name == audioClip.name){

					if(isImmidiatelyDestroy){
						
						// Destroy takes effect at the end of the frame, so the old and new sources
						// briefly coexist.
						Destroy(soundObject.GetComponents<AudioSource>()[i]);
						break;
					}else{
						return;
					}
				}
			}
			source = soundObject.AddComponent<AudioSource>();
			source.clip = audioClip;

			source.playOnAwake = false;
			if(time != 0){
				source.PlayDelayed(time);
			}else{
				source.Play();
			}

			if(isLoop){
				source.loop = true;
			}else{
				Destroy(source,audioClip.length + time);
			}
		}

	}

	/** Play
	 *  audioClip : 被播放的音频文件 
	 *  time : 延迟时间
	 *  isImmidiatelyDestroy：是否需要立即销毁
	 *  isLoop：是否需要循环
	 **/
	public static AudioClip PlayYinXiao(string str_path,string soundName, float time , bool isImmidiatelyDestroy ,bool isAssetBundleLoad = false, bool isLoop = false)
	{
		Init ();
		// The Resources path joins the folder and the name, but the duplicate check below compares
		// only soundName with clip names.
		path = str_path + soundName;
		if(soundObject.GetComponents<AudioSource>().Length == 0)
		{
			if(!isAssetBundleLoad){
			clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
			}else{
				// Loading from the bundle uses the bare soundName and needs SetSoundAssetBundle to
				// have run.
				clip = play_bundle.LoadAsset<AudioClip> (soundName);
			}
			if(clip == null){
				return null;
			}
			source = soundObject.AddComponent<AudioSource>();
			source.clip = clip;

			source.playOnAwake = false;
			if(time != 0){
				source.PlayDelayed(time);
			}else{
				source.Play();
			}
		
			if(isLoop){
				source.loop = true;
			}else{
				Destroy(source,clip.length + time);
			}
		}else{

			for(int i = 0;i<soundObject.GetComponents<AudioSource>().Length;i++){
				if(soundObject.GetComponents<AudioSource>()[i].clip != null && soundObject.GetComponents<AudioSource>()[i].clip.name == soundName){

					if(isImmidiatelyDestroy){
					
							Destroy(soundObject.GetComponents<AudioSource>()[i]);
							break;
					}else{
						// A null return can mean either that no clip was found or that this clip
						// is already playing.
						return null;
					}
				}
			}
			if (!isAssetBundleLoad) {
				clip = (AudioClip)Resources.Load (path, typeof(AudioClip));
			} else {
				clip = play_bundle.LoadAsset<AudioClip> (soundName);
			}
			if(clip == null){
				return null;
			}
			source = soundObject.AddComponent<AudioSource>();
			source.clip = clip;

			source.playOnAwake = false;
			if(time != 0){
				source.PlayDelayed(time);
			}else{
				source.Play();
			}
		
			if(isLoop){
				source.loop = true;
			}else{
				// In this branch, a further 0.1 seconds is added before the source is removed.
				Destroy(source,clip.length + time + 0.1f);
			}
		}
		return clip;
	}

	public static void SetSoundVolume (string soundName,float volume) {
		for (int i = 0; i < soundObject.GetComponents<AudioSource> ().Length; i++) {
			// Every source with a matching clip name is changed, not just the first.
			if (soundObject.GetComponents<AudioSource> () [i].clip.name == soundName) {
				soundObject.GetComponents<AudioSource> ()[i].volume = volume;
			}
		}
	}
	public static void PlayBackGroundMusic(string soundName,bool isLoop)
	{
		Init ();
		// The argument is used both as the Resources path and as the name compared with clip.name.
		path = soundName;
		if(soundObject.GetComponents<AudioSource>().Length == 0)
		{
			clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
			if(clip == null){
				return;
			}
			source = soundObject.AddComponent<AudioSource>();
			source.clip = clip;

			source.playOnAwake = true;
			// BackGroundSource is recorded so that DestorySoundsExceptBGMusic skips this source.
			BackGroundSource = source;
			if(isLoop){
				source.loop = true;
			}else{
				source.loop = false;
			}

			source.Play();

		}else{

			// Sources without a clip are skipped. The call returns if any source already has this
			// clip name; otherwise the music starts on a new source.
			foreach(AudioSource s in soundObject.GetComponents<AudioSource>()){
				if(s != null && s.clip != null && s.clip.name == soundName){
					return;
				}
			}
			// This loop is reached only when no source carries this clip. The first source with a
			// clip therefore goes straight to the else branch, and the break limits the call to
			// one new source.
			for(int i = 0;i<soundObject.GetComponents<AudioSource>().Length;i++){
				if(soundObject.GetComponents<AudioSource>()[i] == null || soundObject.GetComponents<AudioSource>()[i].clip == null){
					continue;
				}
				if(soundObject.GetComponents<AudioSource>()[i].clip.name == soundName ){
					break;
				}else{
					clip = (AudioClip)Resources.Load(path, typeof(AudioClip));

						source = soundObject.AddComponent<AudioSource>();
						source.clip = clip;

						source.playOnAwake = true;
						BackGroundSource = source;
						if(isLoop){
							source.loop = true;
						}else{
							source.loop = false;
						}

						source.Play();
					
					break;
				}
			}
		}
	}

	public static void PlaySound(AudioClip clips,string soundName, float time)
	{
		Init();
		// The new source is added only when the scan reaches the last index without finding a
		// match. The return stops the scan from running again over the source just added.
		for(int i = 0;i<soundObject.GetComponents<AudioSource>().Length;i++){
			if(soundObject.GetComponents<AudioSource>()[i].clip.name == soundName){
				return;

			}else if(soundObject.GetComponents<AudioSource>().Length - 1 == i){

				source = soundObject.AddComponent<AudioSource>();
				source.clip = clips;

				source.playOnAwake = false;
				if(time != 0){
					source.PlayDelayed(time);
				}else{
					source.Play();
				}

				// For a 3-second clip with no delay, the source is removed after 3.5 seconds. The
				// empty-object branch below waits 4 seconds instead.
				Destroy(source,clips.length + time + 0.5f);
				return;
			}
		}
		if(soundObject.GetComponents<AudioSource>().Length == 0){

			source = soundObject.AddComponent<AudioSource>();
			source.clip = clips;

			source.playOnAwake = false;
			if(time != 0){
				source.PlayDelayed(time);
			}else{
				source.Play();
			}

			Destroy(source,clips.length + time + 1f);
		}


	}

	/// <summary>
	/// Only the first source whose clip matches is handled, because of the break.
	/// </summary>
	public static void DestroySounds(string soundName,float time, bool isImmidiatelyDestroy,bool isPhysics = false){
		if(soundObject != null && soundObject.GetComponents<AudioSource>() !=null && soundObject.GetComponents<AudioSource>().Length > 0){
			for(int i = 0;i<soundObject.GetComponents<AudioSource>().Length;i++){
				if(soundObject.GetComponents<AudioSource>()[i].clip != null && soundObject.GetComponents<AudioSource>()[i].clip.name == soundName){

					if(isImmidiatelyDestroy){
						if (soundObject.GetComponents<AudioSource> () [i] != null) {
							if(!isPhysics){
								// DestroyImmediate removes the component at once. With isPhysics
								// set, Destroy defers the removal to the end of the frame.
								DestroyImmediate(soundObject.GetComponents<AudioSource>()[i]);
							}else{
								Destroy(soundObject.GetComponents<AudioSource>()[i]);
							}


						}
					}else{
						// The countdown starts now and covers the full clip length plus time,
						// however much of the clip has already played.
						Destroy(soundObject.GetComponents<AudioSource>()[i],soundObject.GetComponents<AudioSource>()[i].clip.length + time);
					}
					break;
				}
			}
		}
	}

	public static void DestorySoundsExceptBGMusic()
	{
		if(soundObject != null){
			for(int i = 0;i<soundObject.GetComponents<AudioSource>().Length;i++){
				// Destroy is deferred until the end of the frame, so repeated GetComponents calls
				// in this loop still see the same list and indices.
				if(soundObject.GetComponents<AudioSource>()[i] != BackGroundSource)
				Destroy(soundObject.GetComponents<AudioSource>()[i]);
			}
		}
	}


}
