/*
 * Each Channel plays clips on AudioSources that it adds to one host object, and tracks them as
 * AudioData entries. The host is created on the first Play and kept across scene loads. Mute is a
 * shared flag: SetMuteAll stores it for sources made later and passes it to the entries both
 * channels still hold.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix
{
    /// <summary>
    /// The platform's two audio channels: Sfx for effects, which play side by side, and Voice for spoken lines, where
    /// a new line stops the one before. Clips come from Resources by path.
    /// </summary>
    public static class BBAudio
    {
        public static readonly Channel Sfx = new Channel("BBAudio Sfx", false);
        public static readonly Channel Voice = new Channel("BBAudio Voice", true);
        /// <summary>
        /// Every Play reads this, so a source created after SetMuteAll starts with the current mute
        /// state.
        /// </summary>
        private static bool _muteAll;

        public static void SetMuteAll(bool mute)
        {
            _muteAll = mute;
            Sfx.SetMute(mute);
            Voice.SetMute(mute);
        }

        public class Channel
        {
            private readonly string _name;
            private readonly bool _single;
            private readonly List<AudioData> _playing = new List<AudioData>();
            private GameObject _host;

            internal Channel(string name, bool single)
            {
                _name = name;
                _single = single;
            }

            public AudioData Play(string path, bool loop)
            {
                if (_host == null)
                {
                    _host = new GameObject(_name);
                    Object.DontDestroyOnLoad(_host);
                }
                // Entries that have stopped playing are dropped first. The single-channel stop and
                // SetMute then deal only with live sounds, and the list does not grow with every
                // Play.
                _playing.RemoveAll(d => !d.IsPlaying);
                if (_single)
                {
                    // On Voice every earlier line is stopped before the new source starts, so at
                    // most one entry remains afterwards.
                    foreach (var data in _playing)
                        data.Stop();
                    _playing.Clear();
                }
                // A fresh AudioSource on every call is what lets Sfx clips overlap; all of them
                // share the host object.
                var source = _host.AddComponent<AudioSource>();
                source.clip = Resources.Load<AudioClip>(path);
                source.loop = loop;
                source.mute = _muteAll;
                source.Play();
                var audioData = new AudioData(source);
                _playing.Add(audioData);
                return audioData;
            }

            internal void SetMute(bool mute)
            {
                foreach (var data in _playing)
                    data.SetMute(mute);
            }
        }
    }
}
