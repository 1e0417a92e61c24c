/*
 * Keeps at most one eat effect alive. Showing removes the previous clone before placing a new one
 * as a child of effectPos at its pose, and the reference is cleared after destroying.
 */
using UnityEngine;

namespace IceCream
{
    /// <summary>
    /// On a customer: where its eating effect shows.
    /// </summary>
    public class NpcFuxiangPos : MonoBehaviour
    {
        public GameObject eatEffect;
        public Transform effectPos;
        private GameObject _effect;

        public void ShowEatEffect()
        {
            DestroyEatEffect();
            _effect = Instantiate(eatEffect, effectPos.position, effectPos.rotation, effectPos);
        }

        public void DestroyEatEffect()
        {
            if (_effect != null)
                Destroy(_effect);
            _effect = null;
        }
    }
}
