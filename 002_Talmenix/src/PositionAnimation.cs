/*
 * Moves this object's transform from where it is to a target position over a set duration, shaped
 * by one of four easing curves. StartAnimating records the start point and the displacement to the
 * target, then arms the component. Each Update places the object at the start plus the eased
 * displacement for the elapsed time. When elapsed time reaches the duration, it snaps onto the
 * target and removes itself.
 */
using UnityEngine;

public class PositionAnimation : MonoBehaviour
{
    public enum AnimationType
    {
        Linear,
        CubicEaseInOut,
        CubicEaseOut,
        ElasticEaseOut
    }

    private bool didStart;
    private float duration;
    private Vector3 startPosition;
    private Vector3 targetPosition;
    private float time;
    private AnimationType type;

    private Vector3 CubicEaseInOut(float time, Vector3 b, Vector3 c, float duration)
    {
        // Time is measured in half-durations. Below 1 it eases in to c/2; otherwise time-2 runs
        // from -1 to 0 and eases out to c. With duration 2, time 0.5 gives c/16 and time 1 gives
        // c/2.
        if ((time = time / (duration / 2f)) < 1f)
            return (((c * time) * time) * time) / 2f + b;
        return (c / 2f) * ((((time -= 2f) * time) * time) + 2f) + b;
    }

    private Vector3 CubicEaseOut(float time, Vector3 b, Vector3 c, float duration)
    {
        return c * ((((time = (time / duration) - 1f) * time) * time) + 1f) + b;
    }

    private Vector3 ElasticEaseOut(float time, Vector3 b, Vector3 c, float duration)
    {
        if ((time = time / duration) == 1f)
            return b + c;
        float num = duration * 0.3f;
        float num2 = num / 4f;
        // At time zero this returns b, since the sine term is sin(-π/2) = -1. It then overshoots
        // and settles with a period of 0.3·duration while the 2^(-10t) factor shrinks the swing.
        return c * Mathf.Pow(2f, -10f * time) * Mathf.Sin((((time * duration) - num2) * 6.283185f) / num) + c + b;
    }

    private Vector3 Linear(float time, Vector3 b, Vector3 c, float duration)
    {
        return c * time / duration + b;
    }

    public void StartAnimating(Vector3 targetPosition, float duration, AnimationType type)
    {
        this.duration = duration;
        startPosition = transform.position;
        // Stored as a displacement from the start, not as an absolute position.
        this.targetPosition = targetPosition - transform.position;
        this.type = type;
        didStart = true;
    }

    public Vector3 Tween()
    {
        switch (type)
        {
            case AnimationType.Linear:
                return Linear(time, Vector3.zero, targetPosition, duration);

            case AnimationType.CubicEaseInOut:
                return CubicEaseInOut(time, Vector3.zero, targetPosition, duration);

            case AnimationType.CubicEaseOut:
                return CubicEaseOut(time, Vector3.zero, targetPosition, duration);

            case AnimationType.ElasticEaseOut:
                return ElasticEaseOut(time, Vector3.zero, targetPosition, duration);
        }
        return targetPosition;
    }

    private void Update()
    {
        if (didStart)
        {
            transform.position = startPosition + Tween();
            time += Time.deltaTime;

            if (time >= duration)
            {
                transform.position = startPosition + targetPosition;
                // Removes only this component; the GameObject stays.
                Destroy(this);
            }
        }
    }
}
