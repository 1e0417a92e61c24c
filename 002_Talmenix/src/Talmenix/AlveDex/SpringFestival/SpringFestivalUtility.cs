using Talmenix.Alvedex.HappyStreet.Smallcloud;
using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// The Spring Festival game's names for the shared GameObjectUtility helpers.
    /// </summary>
    public static class SpringFestivalUtility
    {
        public static float GetAnimationLenghtByName(Animator animator, string name)
        {
            return animator.GetAnimationLenghtByName(name);
        }

        public static void SetLayer(GameObject go, int layer)
        {
            go.SetLayer(layer);
        }
    }
}
