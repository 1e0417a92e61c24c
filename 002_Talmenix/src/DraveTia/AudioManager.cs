/*
 * Plays clips by key through one persistent manager that is created on demand. Non-Multiple modes
 * share one default AudioSource, and a Normal request is dropped while a clip there is mid-play.
 * Multiple creates a child object named after the key, with its own AudioSource and an
 * AudioControl that destroys it when playback ends. Because clips are renamed to their key and
 * children are named by key, StopAudio and StopAllAudio can find what to stop on both paths.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using IOSPacker;
namespace DraveTia
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioManager : KSingleton<AudioManager>
    {
        private AudioSource defaultAud;

        public static void Play(string key, bool loop = false, float delay = -1f)
        {
            au.PlayAudio(key, loop, delay);
        }

        public static void Play(string key, AudioPlayMode mode, bool loop = false, float delay = -1f)
        {
            au.PlayAudio(key, mode, loop, delay);
        }

        public static void Stop(string key, bool stopAllWithSameKey = true)
        {
            au.StopAudio(key, stopAllWithSameKey);
        }

        public static void StopAll()
        {
            au.StopAllAudio();
        }

        static AudioManager au
        {
            get
            {
                if (KSingleton<AudioManager>.Instance == null)
                {
                    var go = new GameObject("[Audio Manager]");
                    // AddComponent also adds the required AudioSource and runs Awake at once, so
                    // the new manager has gone through base.Awake before Instance is read back.
                    var m = go.AddComponent<AudioManager>();
                }
                return KSingleton<AudioManager>.Instance;
            }
        }

        protected override void Awake()
        {
            if (KSingleton<AudioManager>.Instance != null)
            {
                return;
            }
            base.Awake();
            DontDestroyOnLoad(gameObject);


            defaultAud = GetComponent<AudioSource>();
            defaultAud.playOnAwake = false;
        }

        public void PlayAudio(string key, AudioPlayMode mode, bool loop = false, float delay = -1f)
        {
            var clip = GetAudioClip(key);
            if (clip == null)
                return;
            if (mode == AudioPlayMode.Multiple)
            {
                GameObject go = new GameObject(key);
                // As a child of a DontDestroyOnLoad object, the sound survives scene loads, and
                // StopAudio can find it by its key name.
                go.transform.SetParent(transform);
                var ac = go.AddComponent<AudioControl>();
                ac.autoDestroy = true;
                var aud = go.AddComponent<AudioSource>();
                aud.playOnAwake = false;
                aud.clip = clip;
                PlayAudio(aud, loop, delay);
            }
            else
            {
                if (defaultAud.clip != null)
                {
                    //正在播放，不能打断（BUG110394）
                    if (defaultAud.isPlaying && defaultAud.time>0 && mode == AudioPlayMode.Normal)
                    {
                        return;
                    }
                    defaultAud.Stop();
                    defaultAud.clip = clip;
                    PlayAudio(defaultAud, loop, delay);

                }
                else
                {
                    defaultAud.clip = clip;
                    PlayAudio(defaultAud, loop, delay);
                }
            }
        }

        private void PlayAudio(AudioSource aud, bool loop, float delay)
        {
            aud.loop = loop;
            // Any nonzero delay, including the default -1, goes to PlayDelayed; only exactly 0
            // plays immediately.
            if (delay!=0) //等于0的话不用delay
            {
                aud.PlayDelayed(delay);
            }
            else
            {
                aud.Play();
            }
        }

        public void PlayAudio(string key, bool loop = false, float delay = -1f)
        {
            PlayAudio(key, AudioPlayMode.Normal, loop, delay);
        }

        public void StopAudio(string key, bool stopAllWithSameKey = true)
        {
            //无论如何先检查默认的是不是有audio在播放
            if (defaultAud.clip != null && defaultAud.isPlaying && defaultAud.clip.name == key)
            {
                defaultAud.Stop();
                defaultAud.clip = null;
            }

            int index = transform.childCount;
            while (index-- > 0)
            {
                Transform child = transform.GetChild(index);
                if (child.name == key)
                {
                    // Detaching first lowers childCount at once, because Destroy takes effect only
                    // at the end of the frame. With 3 children and a match at index 2, index is
                    // reset to 2 and the loop resumes at child 1.
                    child.SetParent(null);
                    Destroy(child.gameObject);
                    if (stopAllWithSameKey)
                    {
                        index = transform.childCount; //更新index,继续向下查找
                    }
                    else
                    {
                        break; //否则就直接退出
                    }
                }
            }
        }

        public void StopAllAudio()
        {
            //无论如何先检查默认的是不是有audio在播放
            if (defaultAud.clip != null && defaultAud.isPlaying)
            {
                defaultAud.Stop();
                defaultAud.clip = null;
            }

            int index = transform.childCount;
            while (index-- > 0)
            {
                // Walking from the last index keeps GetChild valid while each detached child
                // shrinks childCount.
                Transform child = transform.GetChild(index);
                child.SetParent(null);
                Destroy(child.gameObject);
            }
        }

        public static AudioClip GetAudioClip(string key)
        {
            bool hasFoundValidZHTKey = false;
            string acKey;
            if (key.Contains("$"))
            {
                //有小语种的判断
                acKey = key.Replace("$", BabySystem.GetLanguage());
                hasFoundValidZHTKey = true;
            }
            else
            {
                acKey = key;
            }
            var result = PackerAssetBundleLoader.Load<AudioClip>(acKey);
            // The "zh" retry runs only for a key containing "$" while the language is "zht". Every
            // other miss logs an error and returns null, which PlayAudio treats as nothing to
            // play.
            if (result == null)
            {
                //任何音乐找不到的情况，都转换到中文去找。仅仅用于没有做繁体的情况，以便于最前线可以顺利运行和测试
                if (hasFoundValidZHTKey && BabySystem.GetLanguage()=="zht") {
                    acKey = key.Replace("$", "zh");
                    result = PackerAssetBundleLoader.Load<AudioClip>(acKey);
                    if (result == null)
                    {
                        Debug.LogError("can't find audio clip, key: " + acKey);
                        return null;
                    }
                }
                else {
                    Debug.LogError("can't find audio clip, key: " + acKey);
                    return null;
                }
            }

            // The clip is renamed to the unresolved key, not acKey, so StopAudio matches the
            // default source's clip by the same "$" key it was played with.
            result.name = key;
            return result;
        }
    }

}
