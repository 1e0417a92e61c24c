/*
 * Plays the end-of-round celebration each time its object is enabled. Looping music starts and the
 * role group grows from zero to full size. When it finishes, a voice plays and child ShadowFollow
 * components start following. Disabling stops the sound, stops the following and hides the group.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;
    using DG.Tweening;
using bbb.v1;

    public class Ending : Singleton<Ending>
    {
        public GameObject m_RolePar;
        void OnEnable()
        {
            OnPlayEnding();
            UmengCollect.Event(EventName.大激励出现的次数);
        }
        void OnDisable()
        {
            SoundManager.Instance.DestroySound(SoundType.YX1704011);
            ShadowFollow[] shadowArray = this.transform.GetComponentsInChildren<ShadowFollow>();
            for(int i=0;i<shadowArray.Length;i++)
            {
                shadowArray[i].isFollow = false;
            }
            // Resetting the scale to zero makes the next enable grow the group over 2 s after a
            // 0.5 s delay.
            this.m_RolePar.transform.localScale = Vector3.zero;
        }

        public void OnPlayEnding()
        {
            SoundManager.Instance.PlaySound(SoundType.YX1704011).SetLoop(true);
            m_RolePar.transform.DOScale(Vector3.one,2f).SetDelay(0.5f).OnComplete(()=> {
                SoundManager.Instance.PlayVoice(VoiceType.你真棒所有病人都恢复健康了);
               ShadowFollow[] shadowArray = this.transform.GetComponentsInChildren<ShadowFollow>();
               for (int i = 0; i < shadowArray.Length; i++)
               {
                   shadowArray[i].isFollow = true;
               }
            });
        }

        void Update()
        {
            // Pressing E runs the sequence again without re-enabling the object.
            if(Input.GetKeyDown(KeyCode.E))
            {
                OnPlayEnding();
            }
        }
    }
}
