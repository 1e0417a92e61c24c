/*
 * Joins several AudioClips end to end into one new clip. It appends each clip's raw sample bytes
 * to a memory stream and builds a fresh clip from the combined bytes.
 */
using System.IO;
using UnityEngine;
/*
* 用于拼接AudioClip的静态帮助类
*/
public class KAudioClipHelper
{
    /*
     * 拼接指定AudioClip
     * clips数组中clip的 channel和frequency必须完全一致
     * 为了保证音频质量需要注意 clip.samples以及 frequency 建议 kHz:44.1 samples:4096n
    */
    public static AudioClip Combine(params AudioClip[] clips)
    {
        // Returns null when there are no clips, or when any clip's channel count or frequency
        // differs from the first clip's.
        if (clips == null || clips.Length == 0)
            return null;

        //Check Channels && Frequency
        {
            int channels = clips[0].channels;
            int frequency = clips[0].frequency;
            for (int i = 1; i < clips.Length; ++i)
            {
                if (clips[i].channels != channels || clips[i].frequency != frequency)
                    return null;
            }
        }

        using (var stream = new MemoryStream())
        {
            for (int i = 0; i < clips.Length; ++i)
            {
                // Null entries are skipped when copying.
                if (clips[i] == null)
                    continue;
                // Loads the clip's audio data so that GetData has samples to read.
                clips[i].LoadAudioData();
                var data = clips[i].GetData();
                stream.Write(data, 0, data.Length);

            }
            var ret = stream.ToArray();
            // The frame count is bytes / 4 / channels. For example, two mono 44.1 kHz clips of
            // 44100 samples give 352800 bytes and 88200 frames, which is 2 s. The false argument
            // makes the clip non-streamed.
            var ac = AudioClip.Create("Combine", ret.Length / 4 / clips[0].channels, clips[0].channels, clips[0].frequency, false);
            ac.SetData(ret);
            return ac;

        }
    }
}
