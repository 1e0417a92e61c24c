/*
 * Each play adds an AudioSource to the single SoundManager object and records it in _sounds
 * together with the enum value that chose it. Update calls Finish on non-looping entries whose
 * source has stopped or been destroyed, and Destroy finishes every entry of one value. Clips come
 * from Resources and are cached in _loadedClips only for bLoadIn plays and music, which is why
 * DestroySound can also drop them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talmenix.AlveDex.LittleGame;
using UnityEngine;

namespace bbb.v1
{
    /// <summary>
    /// Plays LittleGame's sounds, voices and music by their enum: the Description attribute of each member names the
    /// clip's asset. Each sound plays on its own AudioSource and is dropped when it has played out.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        private static SoundManager _instance;
        private readonly Dictionary<string, AudioClip> _loadedClips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// One enum value may have several entries, because bAdd plays keep the earlier ones.
        /// </summary>
        private readonly List<KeyValuePair<Enum, Sound>> _sounds = new List<KeyValuePair<Enum, Sound>>();

        public static SoundManager Instance
        {
            get
            {
                // Unity's == treats a destroyed SoundManager as null, so in that case a new one is
                // made on a new GameObject.
                if (_instance == null)
                {
                    _instance = new GameObject("SoundManager").AddComponent<SoundManager>();
                }
                return _instance;
            }
        }

        /// <summary>
        /// bAdd: the sound plays beside an earlier one of the same kind instead of restarting it. bLoadIn: the clip
        /// stays loaded for the next time.
        /// </summary>
        public Sound PlaySound(SoundType type, bool bAdd = false, bool bLoadIn = false)
        {
            return Play(type, bAdd, bLoadIn, false);
        }

        /// <summary>
        /// A voice line cuts the voice before it unless bAdd.
        /// </summary>
        public Sound PlayVoice(VoiceType type, bool bAdd = false, bool bLoadIn = false)
        {
            if (!bAdd)
            {
                // ToArray ends the lazy query over _sounds before any Finish runs, so the loop
                // still holds even if Finish changes the list.
                foreach (var item in _sounds.Where(s => s.Key is VoiceType).ToArray())
                    item.Value.Finish();
            }
            // bAdd is true here because the voices to cut were already finished above, and when
            // the caller passed bAdd, the earlier line of this type is meant to stay.
            return Play(type, true, bLoadIn, false);
        }

        public Sound PlayMusic(MusiceType type)
        {
            // Music always loops and is always cached. Replaying a MusiceType ends its previous
            // play, while other music keeps going.
            return Play(type, false, true, true);
        }

        public void DestroySound(SoundType type, bool bUnload = true)
        {
            Destroy(type, bUnload);
        }

        public void DestroySound(VoiceType type, bool bUnload = true)
        {
            Destroy(type, bUnload);
        }

        public void DestroySound(MusiceType type, bool bUnload = true)
        {
            Destroy(type, bUnload);
        }

        public bool IsPlaying(SoundType type)
        {
            return _sounds.Any(s => s.Key.Equals(type) && s.Value.audioSource != null && s.Value.audioSource.isPlaying);
        }

        public void RemoveSound(Sound sound)
        {
            if (sound.audioSource != null)
                UnityEngine.Object.Destroy(sound.audioSource);
            _sounds.RemoveAll(s => s.Value == sound);
        }

        private Sound Play(Enum type, bool bAdd, bool bLoadIn, bool loop)
        {
            // Only entries of this exact enum value end here, and their clip stays cached.
            if (!bAdd)
                Destroy(type, false);
            string path = GetPath(type);
            AudioClip clip;
            // A cached clip is used even without bLoadIn. Resources.Load gives null for a missing
            // path, and with bLoadIn that null is cached and played as well.
            if (!_loadedClips.TryGetValue(path, out clip))
            {
                clip = Resources.Load<AudioClip>(path);
                if (bLoadIn)
                    _loadedClips[path] = clip;
            }
            var sound = new Sound(this);
            sound.name = type.ToString();
            sound.clip = clip;
            sound.audioSource = gameObject.AddComponent<AudioSource>();
            sound.audioSource.clip = clip;
            sound.SetLoop(loop);
            sound.audioSource.Play();
            _sounds.Add(new KeyValuePair<Enum, Sound>(type, sound));
            return sound;
        }

        private void Destroy(Enum type, bool bUnload)
        {
            foreach (var item in _sounds.Where(s => s.Key.Equals(type)).ToArray())
                item.Value.Finish();
            if (bUnload)
                _loadedClips.Remove(GetPath(type));
        }

        private static string GetPath(Enum type)
        {
            // For example, a member marked [Description("a/b")] gives "a/b". A member without the
            // attribute, or a number with no named member (where GetField finds nothing), gives
            // ToString().
            var field = type.GetType().GetField(type.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? type.ToString() : description.Description;
        }

        void Update()
        {
            // Update walks a copy because Finish may change _sounds. Looping sounds are never
            // finished here, only by Destroy or PlayVoice.
            foreach (var item in _sounds.ToArray())
            {
                var sound = item.Value;
                if (!sound.loop && (sound.audioSource == null || !sound.audioSource.isPlaying))
                    sound.Finish();
            }
        }
    }
}
