/*
 * Moves animateObject along path in a coroutine. Each frame it samples the path at elapsed time
 * divided by duration, places the object at that point and aims it at a point a little further on.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Talmenix.PathCreator
{
    /// <summary>
    /// Moves animateObject along the path over duration seconds, facing where it goes, then raises
    /// AnimationFinishedEvent.
    /// </summary>
    public class CurvePathAnimator : MonoBehaviour
    {
        public CurvePath path;
        public Transform animateObject;
        public float duration = 3f;
        public event Action AnimationFinishedEvent;

        public void Play()
        {
            // Stopping first makes a second Play restart from the beginning instead of running two
            // animations at once.
            StopAllCoroutines();
            StartCoroutine(Animate());
        }

        private IEnumerator Animate()
        {
            float time = 0f;
            while (time < duration)
            {
                Move(time / duration);
                yield return null;
                time += Time.deltaTime;
            }
            // time grows in frame steps, so the last sample inside the loop can fall short of 1,
            // and this sets the exact end point before the event fires. With a duration of 0 the
            // loop never runs and only this happens.
            Move(1f);
            if (AnimationFinishedEvent != null)
                AnimationFinishedEvent();
        }

        private void Move(float t)
        {
            Vector3 position = path.GetPoint(t);
            // Samples 0.01 of the path ahead. At t=1 both samples coincide, and the length check
            // then keeps the previous rotation.
            Vector3 ahead = path.GetPoint(Mathf.Min(1f, t + 0.01f)) - position;
            animateObject.position = position;
            if (ahead.sqrMagnitude > 1E-8f)
                animateObject.rotation = Quaternion.LookRotation(ahead);
        }
    }
}
