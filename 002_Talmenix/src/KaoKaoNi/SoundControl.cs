/*
 * Wraps SoundManager.Main for this game. Awake turns the inspector clip lists into name-keyed
 * dictionaries, enum values map to clip names through GetSoundName, and every played sound is
 * tagged with an ID string from GetSoundID. Those IDs let DestroyAllSound(SoundID) find and stop a
 * whole group, such as all voices, while name lookups through SearchSound back IsPlaying and
 * GetSound. Passing isRepeat false makes a play call return null instead of starting a second copy
 * of a name that is already playing. Background music is kept under one fixed name so it can be
 * replaced or stopped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talmenix.Alvedex;
using System.Linq;
using Talmenix.Alvedex.RevolvingRestaurant;

namespace KaoKaoNi
{
    /// <summary>
    /// 声音控制
    /// </summary>
    public class SoundControl : Singleton<SoundControl>
    {
        [Header("背景音乐")]
        public AudioClip _bgAudioClip;
        [Range(0, 1)]
        public float _bgSoundVolume = 0.6f;
        [Header("音效列表")]
        public List<AudioClip> _soundList = new List<AudioClip>();
        [Header("人声列表")]
        public List<AudioClip> _voiceList = new List<AudioClip>();

        /// <summary>
        /// Filled from _soundList in Awake and keyed by clip name; the lookups in Play(SoundType),
        /// GetSoundLength and PlayBgSound use the indexer, which throws KeyNotFoundException for an
        /// absent name.
        /// </summary>
        public Dictionary<string, AudioClip> _soundDictionary = new Dictionary<string, AudioClip>();
        public Dictionary<string, AudioClip> _voiceDictionary = new Dictionary<string, AudioClip>();



        void Awake()
        {
            // Dictionary.Add throws when two clips share a name, so each name in these lists must
            // be unique; a null list entry also fails here.
            foreach (var item in _soundList)
            {
                _soundDictionary.Add(item.name, item);
            }
            foreach (var item in _voiceList)
            {
                _voiceDictionary.Add(item.name, item);
            }
        }

        /// <summary>
        /// 是否播放背景音乐
        /// </summary>
        /// <param name="isPlay"></param>
        public void IsPlayBgSound(bool isPlay)
        {
            if (isPlay)
            {
                // isRepeat false means a call while the background track is already playing
                // returns null and leaves that track untouched.
                Sound bgSound = PlaySound(_bgAudioClip, "背景音乐", false);
                if (bgSound != null)
                    bgSound.SetLoop(true).SetID(GetSoundID(SoundID.背景)).SetVolume(_bgSoundVolume);
            }
            else
            {
                DestroySound("背景音乐");
            }
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <param name="bgName"></param>
        public void PlayBgSound(string bgName)
        {
            _bgAudioClip = _soundDictionary[bgName];
            // The old track has to be stopped first, because the non-repeating play in
            // IsPlayBgSound would otherwise find it under the shared name and skip the new clip.
            IsPlayBgSound(false);
            IsPlayBgSound(true);
        }



        private string GetSoundName(VoiceType type)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the clip name that serves as the _soundDictionary key and as the playing sound's
        /// search name; an empty string means no clip, and callers return early on it.
        /// </summary>
        private string GetSoundName(SoundType type)
        {
            switch (type)
            {
                case SoundType.金币掉落:
                    return "01001";
                case SoundType.地图头像移动:
                    return "01004";
                case SoundType.关卡界面按钮:
                    return "01005";
                case SoundType.点击扭蛋开关:
                    return "01006";
                case SoundType.点击砸扭蛋1:
                    return "01007_1";
                case SoundType.点击砸扭蛋2:
                    return "01007_2";
                case SoundType.点击砸扭蛋3:
                    return "01007_3";
                case SoundType.点击砸扭蛋4:
                    return "01007_4";
                case SoundType.点击答案正确:
                    return "02004_1";
                case SoundType.点击答案错误:
                    return "02004_2";
                case SoundType.VS动画:
                    return "02001";
                case SoundType.雷电:
                    return "02008_3";
                case SoundType.冰雪:
                    return "02008_1";
                case SoundType.火花:
                    return "02008_2";
                case SoundType.辣椒:
                    return "02008_4";
                case SoundType.海星:
                    return "02008_5";
                case SoundType.甜甜圈:
                    return "02008_6";
                case SoundType.巧克力棒:
                    return "02008_7";
                case SoundType.冰块:
                    return "02008_8";
                case SoundType.魔法药丸:
                    return "02008_9";
                case SoundType.冰淇淋球:
                    return "02008_10";
                case SoundType.薯条:
                    return "02007_1";
                case SoundType.大招1:
                    return "02008_11";
                case SoundType.大招2:
                    return "02007_2";
                case SoundType.光效飞身上:
                    return "02011";
                case SoundType.关卡解锁:
                    return "02015";
                case SoundType.卡片解锁:
                    return "02014";
                case SoundType.大魔王光效汇聚:
                    return "02010_2";
                case SoundType.奇奇光效汇聚:
                    return "02010_1";
                case SoundType.灯泡倒计:
                    return "02009";
                case SoundType.失败:
                    return "02006";
                case SoundType.成功:
                    return "02005";
                case SoundType.奇奇思考人声音效:
                    // Random.Range with int bounds excludes the upper bound, so this picks 1, 2 or
                    // 3 and yields 02002_1 to 02002_3.
                    int index1 = UnityEngine.Random.Range(1, 4);
                    return "02002_" + index1;
                case SoundType.大魔王思考人声音效:
                    // Here the pick is 1 or 2, giving one of two variants.
                    int index2 = UnityEngine.Random.Range(1, 3);
                    return "02003_" + index2;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// SetID stores these strings on a sound and SearchSoundByID matches against them, so
        /// changing one breaks DestroyAllSound for that group.
        /// </summary>
        public string GetSoundID(SoundID id)
        {
            switch (id)
            {
                case SoundID.背景:
                    return "背景";
                case SoundID.语音:
                    return "语音";
                case SoundID.音效:
                    return "音效";
                default:
                    return string.Empty;
            }
        }

        public float GetSoundLength(VoiceType type)
        {
            string soundName = GetSoundName(type);
            return _voiceDictionary[soundName].length;
        }

        public float GetSoundLength(SoundType type)
        {
            string soundName = GetSoundName(type);
            return _soundDictionary[soundName].length;
        }

        public Sound Play(VoiceType type, bool isRepeat = true)
        {
            // Stops every voice-tagged sound and clears pending wait actions first, so a new voice
            // never overlaps an old one.
            DestroyAllSound(SoundID.语音);
            string soundName = GetSoundName(type);
            if (soundName.Equals(string.Empty))
                return null;
            Sound sound = PlaySound(_voiceDictionary[soundName], soundName, isRepeat);
            if (sound != null)
                sound.SetID(GetSoundID(SoundID.语音));
            return sound;
        }

        public Sound Play(SoundType type, bool isRepeat = true)
        {
            string soundName = GetSoundName(type);
            if (soundName.Equals(string.Empty))
                return null;
            // Effects are not stopped beforehand, so several can play at once; isRepeat false only
            // blocks another copy of the same name.
            Sound sound = PlaySound(_soundDictionary[soundName], soundName, isRepeat);
            if (sound != null)
                sound.SetID(GetSoundID(SoundID.音效));
            return sound;
        }

        public Sound PlaySound(AudioClip clip, string soundName, bool isRepeat = true)
        {
            // IsPlaying finds sounds by name, so this check blocks duplicates of a name rather
            // than of a clip.
            if (!isRepeat && IsPlaying(soundName))
                return null;
            return SoundManager.Main.PlaySound(clip, soundName, false);
        }

        public Sound PlayVoice(AudioClip clip,string soundName="",bool isRepeat=true)
        {
            // An empty soundName falls back to the clip's own name, which is then used for the
            // duplicate check and later searches.
            if (soundName == string.Empty)
                soundName = clip.name;
            if (!isRepeat && IsPlaying(soundName))
                return null;
            Sound sound = SoundManager.Main.PlaySound(clip, soundName, false);
            // The voice tag means Play(VoiceType), the private PlaySound overload and
            // DestroyAllSound(语音) also stop this sound; Move uses this method for its spoken
            // lines.
            sound.SetID(GetSoundID(SoundID.语音));
            return sound;
        }

        /// <summary>
        /// Stops existing voices, looks the name up among effect clips, and tags the result as a
        /// voice, so it is stopped like a voice line later.
        /// </summary>
        private Sound PlaySound(string soundName, bool isRepeat = true)
        {
            DestroyAllSound(SoundID.语音);
            if (soundName.Equals(string.Empty))
                return null;
            Sound sound = PlaySound(_soundDictionary[soundName], soundName, isRepeat);
            if (sound != null)
                sound.SetID(GetSoundID(SoundID.语音));
            return sound;
        }



        public bool IsPlaying(SoundType type)
        {
            string soundName = GetSoundName(type);
            if (IsPlaying(soundName))
                return true;
            return false;
        }

        public bool IsPlaying(VoiceType type)
        {
            string soundName = GetSoundName(type);
            if (IsPlaying(soundName))
                return true;
            return false;
        }

        public bool IsPlaying(string soundName)
        {
            if (GetSound(soundName) != null)
                return true;
            return false;
        }



        private List<Sound> GetSounds(string soundName)
        {
            return SoundManager.Main.SearchSound(soundName);
        }

        /// <summary>
        /// Returns the last entry of SearchSound's list, or null when no sound carries the name;
        /// IsPlaying relies on this null.
        /// </summary>
        private Sound GetSound(string soundName)
        {
            List<Sound> list = GetSounds(soundName);
            if (list.Count != 0)
                return list.Last();
            return null;

        }

        public List<Sound> GetSounds(VoiceType type)
        {
            string soundName = GetSoundName(type);
            return SoundManager.Main.SearchSound(soundName);
        }

        public List<Sound> GetSounds(SoundType type)
        {
            string soundName = GetSoundName(type);
            return SoundManager.Main.SearchSound(soundName);
        }

        public Sound GetSound(VoiceType type)
        {
            string soundName = GetSoundName(type);
            List<Sound> list = GetSounds(soundName);
            if (list.Count != 0)
                return list.Last();
            return null;
        }

        public Sound GetSound(SoundType type)
        {
            string soundName = GetSoundName(type);
            List<Sound> list = GetSounds(soundName);
            if (list.Count != 0)
                return list.Last();
            return null;
        }

        public List<Sound> GetSoundsById(string ID)
        {
            return SoundManager.Main.SearchSoundByID(ID);
        }



        public void DestroyAllSound(SoundID soundID)
        {
            if (soundID == SoundID.语音)
            {
                //销毁语音相关计时器
                WaitActionControl.Instance.RemoveAllWaitAction();
            }
            // Collects every sound with a matching ID and destroys each by name through
            // DestroySound without isComplete; entries with an empty name are skipped.
            List<Sound> list = GetSoundsById(GetSoundID(soundID));
            foreach (var item in list)
            {
                if (item.name == string.Empty)
                    continue;
                DestroySound(item.name);
            }
        }



        public void DestroySound(VoiceType type,bool isComplete=false)
        {
            string soundName = GetSoundName(type);
            if (soundName.Equals(string.Empty))
                return;
            DestroySound(soundName,isComplete);
        }

        public void DestroySound(SoundType type, bool isComplete = false)
        {
            string soundName = GetSoundName(type);
            if (soundName.Equals(string.Empty))
                return;
            DestroySound(soundName,isComplete);
        }

        public void DestroySound(string soundName, bool isComplete = false)
        {
            // isComplete true goes through SoundManager's DestorySound and false through
            // DestorySoundNoAction; the default false takes the second path.
            if (isComplete)
                SoundManager.Main.DestorySound(soundName);
            else
                SoundManager.Main.DestorySoundNoAction(soundName);
        }

        public void DestroyAllSound()
        {
            // Unlike the overload above, no ID filter is applied here.
            SoundManager.Main.ClearSound();
        }

        private float GetSoundLeftTime(Sound sound)
        {
            // Gives the seconds remaining as clip length minus elapsed play time; a 3 s clip at
            // playTime 1.2 gives 1.8.
            return sound.audioSource.clip.length - sound.playTime;
        }
    }
}
