using System;
using Talmenix.Alvedex.HappyStreet.Smallcloud;
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// Kiki in the main room: plays a state of Kiki's animator, with a voice line if given, and calls back when the
    /// line, or else the state's clip, ends.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class NewKiKiControl : MonoBehaviour
    {
        private Animator _animator;

        void Awake()
        {
            _animator = GetComponent<Animator>();
        }

        public void PlayAnimation(string animation, Action complete = null, Action onStart = null, string nextAnimation = "", bool isCrossFade = false)
        {
            PlayAnimation(animation, "", complete, onStart, nextAnimation, isCrossFade);
        }

        /// <summary>
        /// onStart runs as the state starts; after complete, nextAnimation (if given) plays.
        /// </summary>
        public void PlayAnimation(string animation, string voice, Action complete, Action onStart = null, string nextAnimation = "", bool isCrossFade = false)
        {
            // A new animation drops the callback of the one before.
            this.CancleInvokeAllWait();
            if (isCrossFade)
                _animator.CrossFade(animation, 0.2f);
            else
                _animator.Play(animation);
            if (onStart != null)
                onStart();
            Action end = () =>
            {
                if (complete != null)
                    complete();
                if (!string.IsNullOrEmpty(nextAnimation))
                    _animator.Play(nextAnimation);
            };
            if (string.IsNullOrEmpty(voice))
                this.InvokeWaitForSeconds(end, AnimationLength(animation));
            else
                Singleton<SceneAudioManage>.Instance.PlayVoiceForDescription(voice, end);
        }

        /// <summary>
        /// 去某个场景入口
        /// </summary>
        public void PlayEnterNextScene(string sceneName, Action complete, Action onStart = null)
        {
            PlayAnimation("去" + sceneName, complete, onStart);
        }

        public void PlayStartEnterScene(Action complete)
        {
            PlayAnimation("开场进入", complete);
        }

        public void PlayLeftEnterScene(string voice, Action complete)
        {
            PlayAnimation("左边进入", voice, complete);
        }

        public void PlayBackScene(Action complete)
        {
            PlayAnimation("返回客厅", complete);
        }

        public void BackNomalState()
        {
            PlayAnimation("待机");
        }

        public void ClickQiQi()
        {
            PlayAnimation("点击", BackNomalState);
        }

        private float AnimationLength(string animation)
        {
            // A Kiki without a controller has no clip to wait for.
            return _animator.runtimeAnimatorController == null ? 0 : _animator.GetAnimationLenghtByName(animation);
        }
    }
}
