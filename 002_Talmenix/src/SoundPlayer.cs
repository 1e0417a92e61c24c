/*
 * A singleton that plays clips loaded from Resources at prefix + "/" + name on its one
 * AudioSource. The static Play and PlayNoUnload go to instance methods that call the PlayOneShotEx
 * or PlayOneShotExNoUnload extensions with volume 1. Stop halts the source and stores a "stop"
 * flag of true on it; each looping play first sets that flag to false.
 */
using UnityEngine;
using Talmenix.Framework.ExtensionMethods;
using Talmenix.Alvedex;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : Talmenix.Alvedex.Singleton<SoundPlayer>
{
    private AudioSource audioSource;

	private void Awake()
    {
        // The base singleton's Awake runs before the local source is set up.
        base.Awake();

        audioSource = GetComponent<AudioSource>();
        // Turning off playOnAwake keeps the source from playing a clip assigned in the inspector
        // on startup.
        audioSource.playOnAwake = false;
    }

    private void Update()
    {
        

    }
    
    /// <summary>
    /// 播放声音
    /// 
    /// 使用注意：
    ///     该方法的相关参数都是必传，否则一不小心就容易引发卡顿问题，
    ///     建议在一个动画镜头里面添加音效时，最好是首个音效添加此方法，其余皆添加不卸载资源的方法
    /// 
    /// 总结：完美运行一个动画镜头中的多个音效：
    ///         DisposalTool.StartWait("音效名");
    ///         DisposalTool.StartWaitNoUnload("音效名");
    ///         DisposalTool.StartWaitNoUnload("音效名");
    /// </summary>
    /// <param name="name">音效名字</param>
    /// <param name="prefix">音效前缀路径，没有传参数的话那么默认取的音效都是Resources/音效/ 目录下的音效</param>
    public static void Play(string name, bool isNeedWait ,string prefix = "音效", bool loop = false)
    {
        // Play("x", true) resolves to this overload, because a bool cannot bind to the string
        // prefix of the overload below. The call reorders the arguments and forwards them.
        SoundPlayer.Play(name, prefix, isNeedWait, loop);
    }

    /// <summary>
    /// 播放声音
    /// 
    /// 使用注意：
    ///     该方法的相关参数都是必传，否则一不小心就容易引发卡顿问题，
    ///     建议在一个动画镜头里面添加音效时，最好是首个音效添加此方法，其余皆添加不卸载资源的方法
    /// 
    /// 总结：完美运行一个动画镜头中的多个音效：
    ///         DisposalTool.StartWait("音效名");
    ///         DisposalTool.StartWaitNoUnload("音效名");
    ///         DisposalTool.StartWaitNoUnload("音效名");
    /// </summary>
    /// <param name="name">音效名字</param>
    /// <param name="prefix">音效前缀路径，没有传参数的话那么默认取的音效都是Resources/音效/ 目录下的音效</param>
    /// <param name="isNeedWait">是否需要等待，一般设置为true，如果这条音效是最后一句而且不长时可设置为false</param>
    public static void Play(string name, string prefix = "音效", bool isNeedWait = true , bool loop = false)
    {
        // The call goes through Singleton<SoundPlayer>.Instance, so a SoundPlayer must exist in
        // the scene.
        Singleton<SoundPlayer>.Instance.PlayOneShot(name, prefix, isNeedWait ,loop);
    }

    /// <summary>
    /// 播放声音
    /// 
    /// 使用注意：
    ///     使用此方法的话一定要在整个动画镜头结束前使用 DisposalTool.PerformAwaitAndUnloadResources(); 方法卸载资源！
    /// </summary>
    /// <param name="name">音效名字</param>
    /// <param name="prefix">音效前缀路径，没有传参数的话那么默认取的音效都是Resources/音效/ 目录下的音效</param>
    public static void PlayNoUnload(string name, string prefix = "音效", bool isNeedWait = true, bool loop = false)
    {
        Singleton<SoundPlayer>.Instance.PlayOneShotNoUnload(name, prefix, isNeedWait, loop);
    }

    /// <summary>
    /// 停止
    /// </summary>
    public static void Stop()
    {
        // Stop is safe to call when no instance exists; it then does nothing.
        if(Singleton<SoundPlayer>.Instance != null)
        {
            Singleton<SoundPlayer>.Instance.audioSource.Stop();
            // The flag is written after stopping, and looping plays clear it again, so the two
            // calls must stay paired.
            Singleton<SoundPlayer>.Instance.audioSource.SetData("stop", true);
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="name">音效名</param>
    private void PlayOneShot(string name , string prefix,bool isNeedWait , bool loop = false)
    {
        // A missing clip logs an error and returns without touching the source or the "stop" flag.
        AudioClip audioClip = Resources.Load<AudioClip>(prefix + "/" + name);

        if(audioClip == null)
        {
			Debug.LogError ("找不到音效: " + name);
            return;
        }

        if(loop)
        {
            // The flag is cleared only for looping plays; one-shot plays leave it as it was.
            Singleton<SoundPlayer>.Instance.audioSource.SetData("stop", false);
        }

        audioSource.PlayOneShotEx(audioClip, 1, isNeedWait, loop);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="name">音效名</param>
    /// <param name="prefix">音效前缀</param>
    /// <param name="isNeedWait">为true是需要等待，那么在这个方法之后的代码代码不执行，直至音频播放完毕</param>
    private void PlayOneShotNoUnload(string name, string prefix, bool isNeedWait, bool loop = false)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(prefix + "/" + name);

        if (audioClip == null)
        {
			Debug.LogError("找不到音效: " + name);
            return;
        }

        if (loop)
        {
            Singleton<SoundPlayer>.Instance.audioSource.SetData("stop", false);
        }

        // This differs from PlayOneShot only in the extension it calls.
        audioSource.PlayOneShotExNoUnload(audioClip, 1, isNeedWait , loop);
    }
}
