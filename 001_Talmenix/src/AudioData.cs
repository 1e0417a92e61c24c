using System.Collections;
using UnityEngine;

namespace Talmenix
{
    /// <summary>
    /// One sound that BBAudio plays; its AudioSource goes when it is stopped.
    /// </summary>
    public class AudioData
    {
        private readonly AudioSource _source;

        internal AudioData(AudioSource source)
        {
            _source = source;
        }

        public bool IsPlaying
        {
            get { return _source != null && _source.isPlaying; }
        }

        public void Stop()
        {
            if (_source == null)
                return;
            _source.Stop();
            Object.Destroy(_source);
        }

        /// <summary>
        /// Yield it in a coroutine to wait until the sound has played out.
        /// </summary>
        public IEnumerator WaitForComplete()
        {
            while (IsPlaying)
                yield return null;
        }

        internal void SetMute(bool mute)
        {
            if (_source != null)
                _source.mute = mute;
        }
    }
}
