/*
 * Animates and voices a character as a state machine. IdleState loops breathing and counts down to
 * the next idle talk, and the armature's loop events count down to the next blink. Talk picks a
 * voice key and an animation family, then jumps to TalkState. TalkState plays start, loop and end
 * clips around the voice and then clears talkStateValue so the transition rules move on. Greeting,
 * StartExcited, StopExcited and Normal are called from outside. OnDisable resets the state so the
 * next enable begins with the intro.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Talmenix.Experiment.SnakeCode;
using Talmenix.Uno;
using DragonBones;
using UnityEngine;

namespace Talmenix.Product
{
    public class PCScheduleKiKi : FSM
    {
		/// <summary>
		/// Last voice started, kept so OnDisable can stop it.
		/// </summary>
		AudioData audioData;

        //是否第一次打开
        private static bool firstOpen = true;

        [SerializeField]
        private UnityArmatureComponent kikiArm;
        /// <summary>
        /// 当前说话状态
        /// </summary>
        int talkStateValue = 0;
        /// <summary>
        /// 下次说话的时间
        /// </summary>
        float nextTalkTime = 0f;
        /// <summary>
        /// 下次眨眼的次数
        /// </summary>
        int nextBlinkCount = 0;
        /// <summary>
        /// 几系列元素说话
        /// </summary>
        int idleTalkIndex = 0;

        /// <summary>
        /// 下次要播放的说话声音
        /// </summary>
        string nextTalkKey = null;

        /// <summary>
        /// 是否需要播放介绍入场动画
        /// </summary>
        bool needIntro = true;

        /// <summary>
        /// Set by StartExcited and cleared by StopExcited; while true, ExcitedState keeps repeating
        /// its voice clips.
        /// </summary>
        bool isExcited;

        public enum TalkType
        {
            IdleTalk,
            SayHi,
            Greetings,
            Introduce,
            PleaseInstall,
            WellDone,
        }

        /// <summary>
        /// talkStateValue is 0 when no talk is pending, 1 for the "jzqiqi_shuohua" clips and 2 for
        /// the "jzqiqi_ceshuohua" clips. Idle moves to talk as soon as a value is set, and to a
        /// blink only when the blink count is used up and no talk waits. Blinks return to idle. The
        /// two rules with a null source pick IdleState or IntroState by needIntro, both only when
        /// no talk is pending.
        /// </summary>
        public PCScheduleKiKi()
        {
            DefaultProcedure = IdleState;

            AddTransitionRule(IdleState,TalkState,conditions:new Func<bool>[]{() => talkStateValue > 0});
            AddTransitionRule(IdleState,BlinkState,conditions:new Func<bool>[]{() => nextBlinkCount <= 0, () => talkStateValue == 0});
            AddTransitionRule(BlinkState,IdleState);
            AddTransitionRule(null,IdleState,conditions:new Func<bool>[]{() => talkStateValue == 0,() => !needIntro});
            AddTransitionRule(null,IntroState,conditions:new Func<bool>[]{() => talkStateValue == 0,() => needIntro});
        }

        void Awake()
        {
            // The int Range excludes its upper bound, so a blink comes after 4 to 6 breathing
            // loops; the first idle talk comes after 8 to 12 seconds.
            nextTalkTime = UnityEngine.Random.Range(8f,12f);
            nextBlinkCount = UnityEngine.Random.Range(4,7);
            kikiArm.AddDBEventListener("loopComplete",KikiAnimCompleteHandler);
        }

        void OnDisable()
        {
            // Cleared so a re-enabled character starts with the intro and has no leftover talk.
            talkStateValue = 0;
            needIntro = true;
            isExcited = false;

            if(audioData!=null && audioData.IsPlaying)
            {
                audioData.Stop();
                audioData = null;
            }
        }

        public void Normal()
        {
            GotoState(IdleState);
        }

        public void Greeting()
        {
            GotoState(GreetingState);
        }

        public void StartExcited()
        {
            Debug.Log("start excited");
            needIntro = false;
            isExcited = true;
            GotoState(ExcitedState);
        }

        public void StopExcited()
        {
            isExcited = false;
        }

        IEnumerator ExcitedState()
        {
            // Range(1,4) picks clip 1, 2 or 3; assigning audioData also lets OnDisable stop it.
            Func<AudioData> fn = () => audioData = BBAudio.Voice.Play("PCSchedule/sfx/05001_" + UnityEngine.Random.Range(1,4),false);
            kikiArm.animation.Play("jzqiqi_jili");
            float time = 0f;
            // Time only grows while a clip plays, so at least 3.5 seconds of voice are heard,
            // ending on a whole clip.
            while(time < 3.5f) 
            {
                AudioData data = fn();
                while(data.IsPlaying)
                {
                    time += Time.deltaTime;
                    yield return null;
                }
            }
            AudioData sfx = fn();
            // Clips keep repeating until StopExcited clears isExcited.
            while(isExcited)
            {
                if(sfx.IsPlaying)
                    yield return null;
                else
                    sfx = fn();
            }

            yield return kikiArm.WaitForAnimationComplete();
        }


        IEnumerator GreetingState()
        {
            kikiArm.animation.Play("jzqiqi_dazhaohu");
            
            audioData = BBAudio.Voice.Play("PCSchedule/voice/hi",false);

            yield return kikiArm.WaitForAnimationComplete();

            if(audioData.IsPlaying)
                yield return audioData.WaitForComplete();

            // firstOpen is static, so the time-of-day greeting follows only the first greeting of
            // the process, across all instances.
            if(firstOpen)
            {
                firstOpen = false;
                Talk(TalkType.Greetings);
            }
        }

		IEnumerator IntroState()
        {
			// Cleared first so the rule that selects IntroState does not pick it again.
			needIntro = false;
            kikiArm.animation.Play("jzqiqi_huxi",-1);
            yield return new WaitForSeconds(0.4f);
            yield return kikiArm.WaitForAnimationComplete();
            Talk(TalkType.Introduce);
            yield return FsmProcState.Success;
        }

        IEnumerator IdleState()
        {
			while(true)
            {
				// Restarts the breathing loop only after some other clip, so the loop and its
				// loopComplete count are not reset every frame.
				if (kikiArm.animation.lastAnimationName != "jzqiqi_huxi") {
	                kikiArm.animation.Play("jzqiqi_huxi",-1);
				}
                
                nextTalkTime -= Time.deltaTime;
                // Talk sets talkStateValue and switches straight to TalkState.
                if(nextTalkTime < 0f)
                {
                    Talk(TalkType.IdleTalk);
                    yield return FsmProcState.Success;
                }

                // KikiAnimCompleteHandler lowers this count once per breathing loop.
                if(nextBlinkCount < 0)
                {
                    yield return FsmProcState.Success;
                }
        
                yield return FsmProcState.Running;
            }
        }

		void KikiAnimCompleteHandler(string type, EventObject eo)
        {
			// Counts only breathing loops seen in IdleState, so loops during the intro or a
			// greeting do not bring a blink sooner.
			if(CurrentProcedureName == "IdleState" && eo.animationState.name == "jzqiqi_huxi")
            {
                nextBlinkCount--;
            }
        }

        IEnumerator BlinkState()
        {
            // Refills the count before the one-shot blink clip plays.
            nextBlinkCount = UnityEngine.Random.Range(4,7);
            kikiArm.animation.Play("jzqiqi_huxi_1",1);
            yield return kikiArm.WaitForAnimationComplete();
        }

        IEnumerator TalkState()
        {
			bool talkIsOver = false;

       
            // Any value other than 1 or 2 skips all clips and only resets the timer and state.
            if (talkStateValue == 1)
            {
                kikiArm.animation.Play("jzqiqi_shuohua");
            }
            else if (talkStateValue == 2)
            {
                kikiArm.animation.Play("jzqiqi_ceshuohua");
            }
			else{
				talkIsOver = true;
			}
				
			if (!talkIsOver) {
				//播放声音前
				audioData = BBAudio.Voice.Play("PCSchedule/voice/" + nextTalkKey,false);

	            // The voice starts with the opening clip. The loop clip then plays until the voice
	            // ends, and a closing clip finishes the talk.
	            yield return kikiArm.WaitForAnimationComplete();

	            if (talkStateValue == 1) {
		            kikiArm.animation.Play("jzqiqi_shuohua_1",-1);
	            } else if(talkStateValue == 2){
		            kikiArm.animation.Play("jzqiqi_ceshuohua_1",-1);
	            }

	            if(audioData.IsPlaying)
		            yield return audioData.WaitForComplete();

	            yield return kikiArm.WaitForAnimationComplete();

                if(talkStateValue == 1){
                    kikiArm.animation.Play("jzqiqi_shuohua_2",-1);
                }
                else if(talkStateValue == 2){
                    kikiArm.animation.Play("jzqiqi_ceshuohua_2",-1);
                }
                yield return kikiArm.WaitForAnimationComplete();
			}

            // Resetting talkStateValue to 0 is what lets the transition rules leave TalkState.
            nextTalkTime = UnityEngine.Random.Range(8f,12f);
            talkStateValue = 0;
            yield return FsmProcState.Success;
        }

        public void Talk(TalkType tt)
        {
            switch(tt)
            {
                case TalkType.IdleTalk :
                // Alternates the key: starting from 0, the first call gives "talk_1" and the next
                // gives "talk_0".
                talkStateValue = 2;
                idleTalkIndex++;
                idleTalkIndex %= 2;
                nextTalkKey = "talk_" + idleTalkIndex;
                break;

                case TalkType.Greetings:
                talkStateValue = 1;
                var hour = DateTime.Now.Hour;
                int index = 2;
                // Hours 5 to 11 give 0, hours 12 to 17 give 1, and all others give 2; at 20:00 the
                // key is "greetings_2".
                if(hour >= 5 && hour <= 11)
                    index = 0;
                else if(hour >= 12 && hour <= 17)
                    index = 1;

                nextTalkKey = "greetings_" + index;
                break;

                case TalkType.Introduce:
                talkStateValue = 2;
                nextTalkKey = "check_this_out";
                break;

                case TalkType.PleaseInstall:
                // Skips a repeat while the key is still "please_install". Since the key is not
                // cleared after talking, the request stays blocked until another talk type sets a
                // new key.
                if(nextTalkKey == "please_install")
                    return;
    
                nextTalkKey = "please_install";
                talkStateValue = 1;
                Debug.Log("please_install");
                break;
            }

            GotoState(TalkState);
        }
    }
}
