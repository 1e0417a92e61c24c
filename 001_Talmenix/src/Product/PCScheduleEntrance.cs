/*
 * Runs a clickable box that needs an armature and a clicker on the same GameObject. It idles on a
 * looping animation, and a click during that loop plays the opening animation once, with a sound
 * and an analytics event. When that animation completes, the box switches to its opened loop and
 * raises OnOpenClick. ResetState brings back the idle loop so the next click works.
 */
using UnityEngine;
using Talmenix.Uno;
using DragonBones;

namespace Talmenix.Product
{
    public class PCScheduleEntrance : MonoBehaviour
    {
        private UnityArmatureComponent armComp;
        private AntiSpamClicker3D clicker;

        public event System.EventHandler OnOpenClick;

        public void ResetState()
        {
            armComp.animation.Play("baoxiang_huangdong");
        }

        void Awake()
        {
            armComp = GetComponent<UnityArmatureComponent>();
            clicker = GetComponent<AntiSpamClicker3D>();
            clicker.Click += OnClick;
            armComp.AddDBEventListener("complete", OnArmCompEventComplete);
        }

        void Start(){
            armComp.animation.Play("baoxiang_huangdong");
        }

        void OnClick(object o, System.EventArgs e)
        {
            // Clicks during or after opening are ignored until ResetState runs.
            if (armComp.animation.lastAnimationName == "baoxiang_huangdong") {
                armComp.animation.Play("baoxiang_dakai",1);
                BBAudio.Sfx.Play("PCSchedule/sfx/05005",false);
                Analytics.Event(
                    "E1FC0D2B618AAADCAB770570DF11BC3E",
                    Analytics.GetAgeString6(),
                    false,
                    false
                );
            }
        }

        void OnArmCompEventComplete(string type,EventObject eventObject)
        {
            // Only the opening clip's completion counts, so finishing other clips never raises the
            // event.
            if(eventObject.animationState.name == "baoxiang_dakai"){
                armComp.animation.Play("baoxiang_dakaidaiji");
                if(OnOpenClick!=null)
                    OnOpenClick(this,System.EventArgs.Empty);
            }
        }
    }
}
