using UnityEngine;

public static class AudioUtility
{
    /// <summary>
    /// Loads each clip from Resources and joins them one after another into a single clip.
    /// </summary>
    public static AudioClip Combine(string[] resourcePaths)
    {
        var clips = new AudioClip[resourcePaths.Length];
        for (int i = 0; i < resourcePaths.Length; i++)
        {
            clips[i] = Resources.Load<AudioClip>(resourcePaths[i]);
        }
        return KAudioClipHelper.Combine(clips);
    }
}
