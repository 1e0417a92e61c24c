/*
 * Central audio player. Each play creates a Sound, adds a fresh AudioSource to this object or to a
 * given GameObject, and keeps the Sound in soundList. Clips come from the SoundResource lists,
 * Resources folders or asset bundles. Voice plays (人声) mostly stop earlier voices first, while
 * effects (音效) overlap. Update advances every Sound's playTime with unscaled time and finishes
 * non-looping sounds once playTime reaches the clip length. The isPlayBarrierGame flag mutes
 * sounds, and lookups by type, name substring, ID or GameObject drive the stop and query methods.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Talmenix.Alvedex.RevolvingRestaurant
{
    /// <summary>
    /// 声音管理器
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        private float previousTime;
        private float currentTime;
        private float _deltaTime;
        /// <summary>
        /// Folder prefix shared by the PlayFromResource overloads; each overload sets it from the
        /// sound type just before loading.
        /// </summary>
        string path;
        /// <summary>
        /// When true, most play calls start at volume 0, and PlayFromPrefab skips stopping earlier
        /// voices.
        /// </summary>
        public bool isPlayBarrierGame;
        //主控
        #region 主控
        public List<Sound> soundList = new List<Sound>();
        private static SoundManager main;
        /// <summary>
        /// On first access with no instance held, this creates a new GameObject named SoundManager
        /// and adds the component to it.
        /// </summary>
        public static SoundManager Main
        {
            get
            {
                if (main == null)
                {
                    var go = new GameObject("SoundManager");
                    main = go.AddComponent<SoundManager>();
                }

                return main;
            }
        }
        #endregion

        void Start()
        {
            // Seeds the clock so the first Update measures its delta from Start.
            previousTime = Time.unscaledTime;
        }
        void Update()
        {
            currentTime = Time.unscaledTime;
            // The delta comes from unscaledTime, so sound timing keeps running when Time.timeScale
            // is 0.
            _deltaTime = currentTime - previousTime;
            previousTime = currentTime;
            // Iterates over a copy so that soundList can change while the loop runs.
            soundList.ToList().ForEach(x =>
            {
                x.playTime += _deltaTime;
                // Looping sounds are never finished here.
                if (x.playTime >= x.clip.length && !x.loop)
                {
                    x.Finish();
                }
            });
        }
        #region 播放

        /// <summary>
        /// 人声发音后面跟动物发声音
        /// </summary>
        /// <param name="soundType"></param>
        /// <param name="name"></param>
        /// <param name="playGameObject"></param>
        /// <returns></returns>
        public void PlayFromResource(SoundType soundType, List<string> name, GameObject playGameObject = null)
        {
            StartCoroutine(PlayListSound(soundType, name, playGameObject));
        }

        /// <summary>
        /// Waits each clip's length before starting the next, so a list plays in sequence. Each
        /// voice entry also stops the voice before it.
        /// </summary>
        IEnumerator PlayListSound(SoundType soundType, List<string> name, GameObject playGameObject)
        {
            for (int i = 0; i < name.Count; i++)
            {
                var playSound = PlayFromResource(soundType, name[i], playGameObject);
                yield return new WaitForSeconds(playSound.clip.length);
            }
        }

        /// <summary>
        /// 从prefab播放，已改名称
        /// </summary>
        /// <param name="soundType"></param>
        /// <param name="name"></param>
        /// <param name="playGameObject"></param>
        /// <returns></returns>
        public Sound PlayFromPrefab(SoundType soundType, string name, GameObject playGameObject = null)
        {
            AudioClip _clip = null;
            switch (soundType)
            {
                case SoundType.音效:
                    if (Singleton<SoundResource>.Instance != null)
                    {
                        // Takes the first clip whose name matches exactly; null entries are
                        // skipped.
                        _clip = Singleton<SoundResource>.Instance.EffectSoundList.Find(t => t != null && t.name == name);
                    }
                    break;
                case SoundType.人声:
                    if (Singleton<SoundResource>.Instance != null)
                    {
                        _clip = Singleton<SoundResource>.Instance.PersonSoundList.Find(t => t != null && t.name == name);
                    }
                    // In the barrier game, earlier voices keep running and the new one is muted
                    // below.
                    if (!isPlayBarrierGame)
                    {
                        DestorySoundByType(soundType);
                    }
                    break;
            }
            // A missing clip yields a Sound with a null clip that is neither played nor tracked.
            if (_clip == null)
            {
                return new Sound(this)
                {
                    clip = _clip,
                };
            }
            //碰撞中不播放音乐
            if (isPlayBarrierGame)
            {
                return PlaySound(soundType, _clip, name, playGameObject).SetVolume(0);
            }
            return PlaySound(soundType, _clip, name, playGameObject);
        }
        /// <summary>
        /// This overload stops earlier voices for the voice type and plays at normal volume,
        /// regardless of the field flag.
        /// </summary>
        public Sound PlayFromPrefab(SoundType soundType, string name, bool isPlayBarrierGame, GameObject playGameObject = null)
        {
            AudioClip _clip = null;
            switch (soundType)
            {
                case (SoundType.音效):

                    if (Singleton<SoundResource>.Instance != null)
                    {
                        _clip = Singleton<SoundResource>.Instance.EffectSoundList.Find(t => t != null && t.name == name);
                    }
                    break;
                case (SoundType.人声):
                    if (Singleton<SoundResource>.Instance != null)
                    {
                        _clip = Singleton<SoundResource>.Instance.PersonSoundList.Find(t => t != null && t.name == name);
                    }
                    DestorySoundByType(soundType);
                    break;

            }
            if (_clip == null)
            {
                return new Sound(this)
                {
                    clip = _clip,
                };
            }
            return PlaySound(soundType, _clip, name, playGameObject);
        }
        /// <summary>
        /// 需要预览视频播放音乐
        /// </summary>
        /// <param name="soundType"></param>
        /// <param name="name"></param>
        /// <param name="playGameObject"></param>
        /// <returns></returns>
        public Sound PlayFromResource(SoundType soundType, string name, GameObject playGameObject = null)
        {
            switch (soundType)
            {
                case (SoundType.音效):
                    path = "Sounds/音效/";
                    break;
                case (SoundType.人声):
                    path = "Sounds/人声/";
                    DestorySoundByType(soundType);
                    break;
            }
            // path is set from the sound type above, so this loads from that type's folder.
            AudioClip _clip = Resources.Load<AudioClip>(path + name);
            if (_clip == null)
            {
                return new Sound(this)
                {
                    clip = _clip,
                };
            }
            //碰撞中不播放音乐
            if (isPlayBarrierGame)
            {
                return PlaySound(soundType, _clip, name, playGameObject).SetVolume(0);
            }
            return PlaySound(soundType, _clip, name, playGameObject);
        }
        /// <summary>
        /// Sets path from the sound type before loading, as the overload above does.
        /// Plays at normal volume even in the barrier game.
        /// </summary>
        public Sound PlayFromResource(SoundType soundType, string name, bool isPlayBarrier, bool isNeedGameObject, GameObject playGameObject = null)
        {
            // As in the overload above, a type outside these two cases leaves path as it was last
            // set.
            switch (soundType)
            {
                case (SoundType.音效):
                    path = "Sounds/音效/";
                    break;
                case (SoundType.人声):
                    path = "Sounds/人声/";
                    DestorySoundByType(soundType);
                    break;
            }

            AudioClip _clip = Resources.Load<AudioClip>(path + name);
            if (_clip == null)
            {
                return new Sound(this)
                {
                    clip = _clip,
                };

            }
            return PlaySound(soundType, _clip, name, playGameObject);
        }
        /// <summary>
        /// Core play step that every other play method ends in.
        /// </summary>
        public Sound PlaySound(SoundType soundType, AudioClip clip, string soundName, GameObject playGameObject = null)
        {
            var sound = new Sound(this);
            sound.clip = clip;
            sound.name = soundName;
            if (playGameObject == null)
            {
                // With no target, a 2D source is added to the manager's own object with default
                // settings.
                sound.audioSource = gameObject.AddComponent<AudioSource>();

            }
            else
            {
                // With a target, the source is fully 3D at half volume and fades linearly from 1 m
                // to 12 m.
                sound.audioSource = playGameObject.AddComponent<AudioSource>();
                sound.audioSource.volume = 0.5f;
                sound.audioSource.spatialBlend = 1f;
                sound.audioSource.rolloffMode = AudioRolloffMode.Linear;
                sound.audioSource.minDistance = 1f;
                sound.audioSource.maxDistance = 12f;
            }
            sound.soundType = soundType;
            sound.audioSource.clip = clip;
            sound.audioSource.Play();
            // The Sound stays tracked until Update, a destroy call or RemoveSound ends it.
            soundList.Add(sound);
            return sound;
        }
        /// <summary>
        /// The clip of this name from the loaded asset bundles; isPerson plays it as a voice, which stops earlier voices.
        /// </summary>
        public Sound PlayFromAssetbundle(string name, bool isPerson = false)
        {
            // AssetBundleLoader supplies the clip; a missing clip gives an untracked Sound.
            return PlaySound(AssetBundleLoader.Load<AudioClip>(name), name, isPerson);
        }

        public Sound PlayFromResource(string directory, string name)
        {
            return PlaySound(Resources.Load<AudioClip>(directory + name), name, false);
        }

        public Sound PlaySound(AudioClip clip, string soundName, bool isPerson)
        {
            var soundType = isPerson ? SoundType.人声 : SoundType.音效;
            if (isPerson)
            {
                // Voices are stopped before the null check, so requesting a missing voice still
                // silences the current one.
                DestorySoundByType(soundType);
            }
            if (clip == null)
            {
                return new Sound(this)
                {
                    clip = clip,
                    name = soundName,
                };
            }
            // Goes through the 2D path on this object.
            return PlaySound(soundType, clip, soundName);
        }
        #endregion
        #region 销毁
        public void DestoryAllSound()
        {
            // Calls Finish on every tracked Sound, working from a copy of the list.
            soundList.ToList().ForEach(x =>
            {
                x.Finish();
            });
        }

        /// <summary>
        /// Same as DestoryAllSound, but calls FinishNoComplete instead of Finish.
        /// </summary>
        public void ClearSound()
        {
            soundList.ToList().ForEach(x =>
            {
                x.FinishNoComplete();
            });
        }

        public void DestorySound(string name, GameObject targetGameObject = null)
        {
            // Matches by substring, so the name A also stops A1 and BA.
            var sounds = SearchSound(name);
            if (targetGameObject != null)
            {
                // Optionally narrows the matches to sounds whose AudioSource sits on
                // targetGameObject.
                sounds = SearchSoundByAudioSource(sounds, targetGameObject);
            }

            sounds.ToList().ForEach(x =>
            {
                x.Finish();
            });
        }
        public void DestorySoundByID(string ID)
        {
            var sounds = SearchSoundByID(ID);
            sounds.ToList().ForEach(x =>
            {
                x.Finish();
            });
        }
        //无回调
        public void DestorySoundNoAction(string name)
        {
            var sounds = SearchSound(name);
            sounds.ToList().ForEach(x =>
            {
                x.FinishNoComplete();
            });
        }
        public void DestorySoundByType(SoundType soundType)
        {
            // Voice plays call this to stop earlier voices through FinishNoComplete rather than
            // Finish.
            var sounds = SearchSoundByType(soundType);
            sounds.ToList().ForEach(x =>
            {
                x.FinishNoComplete();
            });
        }
        #endregion
        #region 获取时长
        public float GetSoundLength(string name)
        {
            var sounds = SearchSound(name);
            // Returns the first match's clip length, or 1 when nothing matches.
            if (sounds.Count > 0)
            {
                return sounds[0].clip.length;
            }
            return 1;

        }
        #endregion
        #region 判定是否在继续
        public bool IsPlayingSoundByType(SoundType soundType)
        {
            // True if any tracked Sound of this type has a source that is still playing.
            var sounds = new List<Sound>(soundList.Where(s => s.soundType == soundType));
            for (int i = 0; i < sounds.Count; i++)
            {
                if (sounds[i].audioSource.isPlaying)
                    return true;
            }
            return false;
        }
        #endregion
        #region 搜索，销毁功能
        public List<Sound> SearchSoundByType(SoundType soundType)
        {
            var sounds = new List<Sound>(soundList.Where(s => s.soundType == soundType));
            return sounds;
        }

        public List<Sound> SearchSound(string soundName)
        {
            // Uses a substring match on the Sound name, not equality.
            var sounds = new List<Sound>(soundList.Where(s => s.name.Contains(soundName)));
            return sounds;
        }

        public List<Sound> SearchSoundByAudioSource(List<Sound> sounds, GameObject target)
        {
            var result = new List<Sound>(sounds.Where(s => s != null && s.audioSource != null && s.audioSource.gameObject == target));
            return result;
        }
        public List<Sound> SearchSoundByID(string ID)
        {
            var sounds = new List<Sound>(soundList.Where(s => s.ID.Equals(ID)));
            return sounds;
        }

        public void RemoveSound(Sound sound)
        {
            // Destroys only the AudioSource component, not its GameObject, and then stops tracking
            // the Sound. AnimalSelf calls this to replace its previous sound.
            Destroy(sound.audioSource);
            soundList.Remove(sound);
        }

        /// <summary>
        /// Sets isPlayBarrierGame, then sets every tracked sound's volume to 0 when true or 1 when
        /// false. Sounds played later follow the flag inside their own play methods.
        /// </summary>
        public void IsStopAllSound(bool isStop)
        {
            if (isStop)
            {
                Main.isPlayBarrierGame = isStop;
                for (int i = 0; i < Main.soundList.Count; i++)
                {
                    Main.soundList[i].SetVolume(0);
                }
            }
            else
            {
                Main.isPlayBarrierGame = isStop;
                for (int i = 0; i < Main.soundList.Count; i++)
                {
                    Main.soundList[i].SetVolume(1);
                }
            }
        }
        #endregion
    }
}
