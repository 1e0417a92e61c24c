using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// The race's sounds: object sounds sit on an object of their own under the master, named after the clip, so that
    /// their AudioSource can be asked for its clip; plain sounds play once.
    /// </summary>
    public class SoundMaster : MonoBehaviour
    {
        public class ObjectSound
        {
            public GameObject target;
        }

        private static SoundMaster ins;

        public static SoundMaster Ins
        {
            get
            {
                if (ins == null)
                {
                    ins = FindObjectOfType<SoundMaster>();
                    if (ins == null)
                        ins = new GameObject("SoundMaster").AddComponent<SoundMaster>();
                }
                return ins;
            }
        }

        public void PlayObjectSound(string soundName)
        {
            var target = transform.Find(soundName);
            if (target == null)
            {
                target = new GameObject(soundName).transform;
                target.SetParent(transform, false);
                target.gameObject.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>(soundName);
            }
            target.GetComponent<AudioSource>().Play();
        }

        /// <summary>
        /// The object sound of this name, or null before it has been played.
        /// </summary>
        public ObjectSound GetObjectSound(string soundName)
        {
            var target = transform.Find(soundName);
            return target == null ? null : new ObjectSound { target = target.gameObject };
        }

        public void PlaySound(string soundName)
        {
            var source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
            source.PlayOneShot(Resources.Load<AudioClip>(soundName));
        }
    }
}
