// Stand-in for the device's speech recogniser that the scenes listen through: no microphone is heard on this
// machine; a run or a test hands the words in with Hear, and a listening recogniser passes them to its result callback.
using System;
using UnityEngine;

namespace CommonSpeechListener
{
    public class SpeechListenerBase : MonoBehaviour
    {
        Action<string> _result;

        public bool isListening { get; private set; }

        public void Init(Action<string> result)
        {
            _result = result;
        }

        /// <summary>Starts listening; true when listening began.</summary>
        public bool StartSpeech()
        {
            isListening = true;
            return true;
        }

        public void EndSpeech(bool isCancel)
        {
            isListening = false;
        }

        /// <summary>The words heard while listening go to the result callback; otherwise nobody hears them.</summary>
        public void Hear(string words)
        {
            if (isListening && _result != null) _result(words);
        }
    }

    public class SpeechListenerControl : SpeechListenerBase
    {
    }
}
