/*
 * Flies a particle effect along a curved quadratic Bezier path from its own position to a target
 * transform over a given time. At the end it stops emission, calls the completion callback, and
 * destroys its GameObject once the last particles have died. Awake caches the ParticleSystem on
 * the same object, and Goto starts the coroutine that does the flight.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Talmenix.Product
{
    public class PCScheduleParticles : MonoBehaviour
    {
        ParticleSystem par;

        private void Awake()
        {
            par = GetComponent<ParticleSystem>();
        }

        public void Goto(float time, Transform trans, Action onComplete)
        {
            StartCoroutine(GotoCoroutine(time, trans, onComplete));
        }

        private IEnumerator GotoCoroutine(float time, Transform trans, Action onComplete)
        {
            BBAudio.Sfx.Play("PCSchedule/sfx/05002", false);

            par.Play(true);

            Vector3 sp = transform.position;
            Vector3 ep = trans.position;
            Vector3 mp = sp + (ep - sp) / 2;

            // Pushes the control point sideways, perpendicular to the path in the XY plane, by
            // half the distance. Example: start (0,0,0) and end (2,0,0) give midpoint (1,0,0) and
            // normal (0,1,0), so mp is (1,1,0).
            Vector3 normal = Vector3.Cross(ep - sp, Vector3.back).normalized;
            mp += normal * (ep - sp).magnitude / 2f;

            float t = 0;
            while (t < time)
            {
                Vector3 pos = PCScheduleUtil.BeizerCurve(sp, mp, ep, t / time);
                transform.position = pos;
                t += UnityEngine.Time.deltaTime;
                yield return null;
            }
            par.Stop(true);
            // The callback runs before the object is destroyed, while the remaining particles are
            // still fading.
            onComplete();
            while (par.IsAlive())
            {
                yield return null;
            }
            Destroy(this.gameObject);
        }
    }
}
