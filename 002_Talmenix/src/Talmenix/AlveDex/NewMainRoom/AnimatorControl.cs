using System;
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// Plays the room's animator states, and runs an action once a state played here reaches a point of its clip.
    /// </summary>
    public class AnimatorControl : Singleton<AnimatorControl>
    {
        class MoveAction
        {
            public string state;
            public float normTime;
            public Action action;
        }

        private readonly List<Animator> _animators = new List<Animator>();
        private readonly List<MoveAction> _moveActions = new List<MoveAction>();

        /// <summary>
        /// isRestart false leaves a state that is already playing as it is; fadeTime is the cross-fade in seconds.
        /// </summary>
        public void Play(Animator animator, string state, bool isRestart, float fadeTime)
        {
            if (!_animators.Contains(animator))
                _animators.Add(animator);
            if (!isRestart && animator.GetCurrentAnimatorStateInfo(0).IsName(state))
                return;
            animator.CrossFade(state, fadeTime, 0, 0);
        }

        /// <summary>
        /// action runs once, when a state of this name reaches normTime (0 to 1 of its clip).
        /// </summary>
        public void AddMoveAction(string state, float normTime, Action action)
        {
            _moveActions.Add(new MoveAction { state = state, normTime = normTime, action = action });
        }

        void Update()
        {
            foreach (var move in _moveActions.ToArray())
            {
                foreach (var animator in _animators)
                {
                    AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
                    if (info.IsName(move.state) && info.normalizedTime >= move.normTime)
                    {
                        _moveActions.Remove(move);
                        move.action();
                        break;
                    }
                }
            }
        }
    }
}
