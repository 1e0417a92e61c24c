/*
 * Instance returns the cached component, or else one found in the scene, or else a new object
 * carrying it. StartDialogue plays the welcome voice and calls onDone once the clip's length has
 * passed.
 */
using System;
using System.Collections;
using bbb.v1;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 开场对话: QiQi welcomes the child to the clinic; the game begins when the line has been said.
    /// </summary>
    public class DialogueControl : MonoBehaviour
    {
        private static DialogueControl _instance;

        public static DialogueControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<DialogueControl>();
                    if (_instance == null)
                        _instance = new GameObject("DialogueControl").AddComponent<DialogueControl>();
                }
                return _instance;
            }
        }

        public void StartDialogue(Action onDone)
        {
            StartCoroutine(Dialogue(onDone));
        }

        IEnumerator Dialogue(Action onDone)
        {
            var voice = SoundManager.Instance.PlayVoice(VoiceType.欢迎来到急诊室急诊室的病人好多啊小医生快和奇奇去帮忙吧);
            // A missing clip makes the wait zero, so onDone still runs. If this object is disabled
            // first, the coroutine stops and onDone never runs.
            yield return new WaitForSeconds(voice.clip != null ? voice.clip.length : 0f);
            if (onDone != null)
                onDone();
        }
    }
}
