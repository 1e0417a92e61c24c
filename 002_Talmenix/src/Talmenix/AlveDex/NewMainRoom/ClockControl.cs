/*
 * Plays the clock guide's start and end states on the clock's own Animator and the bird's Animator
 * together.
 */
using DG.Tweening;
using Talmenix.Alvedex.NewMainRoom;
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class ClockControl : MonoBehaviour
    {
        private Animator _animator;

        public Animator _birdAnimator;

        // Use this for initialization
        void Start () {
            // Fetched in Start, so calling either method before Start passes a null Animator.
            _animator = GetComponent<Animator>();
        }

        public void PlayClockIntroduce()
        {
            AnimatorControl.Instance.Play(_animator, "引导开始", true, 0.02f);
            AnimatorControl.Instance.Play(_birdAnimator, "引导开始", true, 0.02f);
        }

        public void CloseClockIntroduce()
        {
            AnimatorControl.Instance.Play(_animator, "引导结束", true, 0.02f);
            AnimatorControl.Instance.Play(_birdAnimator, "引导结束", true, 0.02f);
        }
    }
}
