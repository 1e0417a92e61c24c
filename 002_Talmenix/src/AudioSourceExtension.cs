using UnityEngine;

public static class AudioSourceExtension
{
    /// <summary>
    /// Puts the clip on the source and plays it after delay samples (at 44.1 kHz).
    /// </summary>
    public static void Play(this AudioSource source, AudioClip clip, ulong delay)
    {
        source.clip = clip;
        source.Play(delay);
    }
}
