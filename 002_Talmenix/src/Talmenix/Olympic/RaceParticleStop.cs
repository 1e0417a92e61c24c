/*
 * Destroys this GameObject once its ParticleSystem has stopped playing and no particles remain
 * alive in it or its children, logging each frame while stopped.
 */
using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;
namespace Talmenix.Olympic
{
    public class RaceParticleStop : MonoBehaviour
    {

        private ParticleSystem ps;
        void Start()
        {
            ps = GetComponent<ParticleSystem>();
        }
        void Update()
        {
            if (!ps.isPlaying)
            {
                Debug.Log("stoped");
                if (!ps.IsAlive(true))
                {
                    Destroy(gameObject);
                }
            }
        }
    } 
}
