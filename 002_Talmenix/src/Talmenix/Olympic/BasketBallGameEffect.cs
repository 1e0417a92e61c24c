using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// A particle effect of the games: Play shows it and plays its particles, Hide stops them and hides it.
    /// </summary>
    public class BasketBallGameEffect : MonoBehaviour, IBasketBallGameEffect
    {
        public void Play()
        {
            gameObject.SetActive(true);
            GetComponent<ParticleSystem>().Play(true);
        }

        public void Hide()
        {
            GetComponent<ParticleSystem>().Stop(true);
            gameObject.SetActive(false);
        }
    }
}
