/*
 * Watches the AudioSource on its object until it has stopped at time zero. Then it destroys the
 * whole object when autoDestroy is set, or raises OnComplete and removes only this component.
 */
using UnityEngine;
using System;
using DraveTia;

namespace DraveTia
{
    public class AudioControl : MonoBehaviour
    {
        public bool autoDestroy;
        public string key;

        public event EventHandler OnComplete;
        private AudioSource aud;

        public void MarkAsCrossSceneAudio()
        {
            DontDestroyOnLoad(gameObject);
            gameObject.hideFlags = HideFlags.DontSave;
        }

        // Use this for initialization
        void Start()
        {

            // Fetching in Start works with AudioManager, which adds the AudioSource only after
            // adding this component.
            aud = GetComponent<AudioSource>();
        }

        // Update is called once per frame
        void Update()
        {
            if (!aud.isPlaying && aud.time == 0)
            {
                if (autoDestroy)
                {
                    Destroy(gameObject);
                }
                else
                {
                    if (OnComplete != null)
                    {
                        OnComplete(this, EventArgs.Empty);
                    }
                    Destroy(this);
                }
            }
        }
    }
}
