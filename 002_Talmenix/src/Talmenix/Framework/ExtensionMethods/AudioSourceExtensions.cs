using System.Collections;
using UnityEngine;

namespace Talmenix.Framework.ExtensionMethods
{
    public static class AudioSourceExtensions
    {
        /// <summary>
        /// Plays the clip once on the source; isNeedWait first lets the sound already playing there end; loop plays it
        /// again each time it ends until the source's "stop" data is set true. The clip is unloaded when done.
        /// </summary>
        public static void PlayOneShotEx(this AudioSource source, AudioClip clip, float volume, bool isNeedWait, bool loop)
        {
            source.GetComponent<MonoBehaviour>().StartCoroutine(Play(source, clip, volume, isNeedWait, loop, true));
        }

        /// <summary>
        /// As PlayOneShotEx, keeping the clip loaded.
        /// </summary>
        public static void PlayOneShotExNoUnload(this AudioSource source, AudioClip clip, float volume, bool isNeedWait, bool loop)
        {
            source.GetComponent<MonoBehaviour>().StartCoroutine(Play(source, clip, volume, isNeedWait, loop, false));
        }

        private static IEnumerator Play(AudioSource source, AudioClip clip, float volume, bool isNeedWait, bool loop, bool unload)
        {
            if (isNeedWait)
            {
                while (source.isPlaying)
                    yield return null;
            }
            do
            {
                source.clip = clip;
                source.volume = volume;
                source.Play();
                yield return new WaitForSeconds(clip.length);
            }
            while (loop && !Equals(source.GetData("stop"), true));
            if (unload)
                Resources.UnloadAsset(clip);
        }
    }
}
