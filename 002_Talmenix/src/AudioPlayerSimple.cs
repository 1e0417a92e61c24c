/*
 * Plays an audio key through AudioManager, with the play mode picked from audioType.
 */
using UnityEngine;
using DraveTia;
public class AudioPlayerSimple : MonoBehaviour {

    public enum AudioType
    {
        VL,
        SFX
    }

    public AudioType audioType;

    public void PlayRaw(string rawKey)
    {
        var _mode = AudioPlayMode.Normal;
        // SFX uses Multiple, so each sound gets its own source and can overlap; VL uses Normal on
        // the shared source.
        if (this.audioType == AudioType.SFX)
            _mode = AudioPlayMode.Multiple;
        PlayRaw(rawKey, _mode);
    }

    public virtual void PlayRaw(string rawKey, AudioPlayMode mode, bool loop = false, float delay = -1f)
    {
        AudioManager.Play(rawKey, mode, loop, delay);
    }

    public void Play(string key)
    {
    }


}
