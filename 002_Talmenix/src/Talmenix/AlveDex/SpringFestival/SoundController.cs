/*
 * Awake indexes both clip lists by clip name, so each enum value's name must match a clip. A
 * missing name throws KeyNotFoundException on Play, and a repeated clip name throws in Awake.
 * Sounds are tagged with their SoundID name, which is how Play(VoiceType) finds and removes
 * earlier voices before starting a new one. With isRepeat false nothing new starts while a sound
 * of that name exists, and null is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Talmenix.Alvedex.RevolvingRestaurant;
using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// 声音控制: plays the game's sounds and voices through the SoundManager, each clip named as its type. A new
    /// voice stops the voice before it.
    /// </summary>
    public class SoundController : Singleton<SoundController>
    {
        [Header("音效列表")]
        public List<AudioClip> _soundList = new List<AudioClip>();
        [Header("人声列表")]
        public List<AudioClip> _voiceList = new List<AudioClip>();
        private Dictionary<string, AudioClip> _soundDictionary = new Dictionary<string, AudioClip>();
        private Dictionary<string, AudioClip> _voiceDictionary = new Dictionary<string, AudioClip>();

        protected override void Awake()
        {
            // The base Awake runs before the dictionaries are filled.
            base.Awake();
            foreach (AudioClip clip in _soundList)
                _soundDictionary.Add(clip.name, clip);
            foreach (AudioClip clip in _voiceList)
                _voiceDictionary.Add(clip.name, clip);
        }

        public Sound Play(SoundType type, bool isRepeat = true)
        {
            return PlaySound(_soundDictionary[type.ToString()], type.ToString(), isRepeat, SoundID.音效);
        }

        public Sound Play(VoiceType type, bool isRepeat = true)
        {
            foreach (var sound in SoundManager.Main.SearchSoundByID(SoundID.语音.ToString()))
                SoundManager.Main.DestorySoundNoAction(sound.name);
            return PlaySound(_voiceDictionary[type.ToString()], type.ToString(), isRepeat, SoundID.语音);
        }

        /// <summary>
        /// 时间快到了的提醒
        /// </summary>
        public void PlayWarmingVoice()
        {
            // This goes through Play(VoiceType), so every sound tagged 语音 is removed before the
            // warning plays.
            Play(VoiceType.时间快到了抓紧啦);
        }

        private Sound PlaySound(AudioClip clip, string soundName, bool isRepeat, SoundID id)
        {
            if (!isRepeat && GetSound(soundName) != null)
                return null;
            // SetID tags the new sound with the SoundID's enum name; the voice search in
            // Play(VoiceType) depends on that tag.
            return SoundManager.Main.PlaySound(clip, soundName, false).SetID(id.ToString());
        }

        public Sound GetSound(SoundType type)
        {
            return GetSound(type.ToString());
        }

        private Sound GetSound(string soundName)
        {
            // Returns the most recent match, or null when no sound has that name.
            return SoundManager.Main.SearchSound(soundName).LastOrDefault();
        }

        public void DestroySound(SoundType type, bool isComplete = false)
        {
            DestroySound(type.ToString(), isComplete);
        }

        public void DestroySound(VoiceType type, bool isComplete = false)
        {
            DestroySound(type.ToString(), isComplete);
        }

        private void DestroySound(string soundName, bool isComplete)
        {
            // isComplete picks DestorySound; otherwise DestorySoundNoAction is used.
            if (isComplete)
                SoundManager.Main.DestorySound(soundName);
            else
                SoundManager.Main.DestorySoundNoAction(soundName);
        }
    }
}
