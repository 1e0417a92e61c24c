/*
 * Tracks which of four named trigger colliders currently overlap this object, setting a public
 * flag on enter and clearing it on exit; the class itself never acts on the flags.
 */
using UnityEngine;
using DG.Tweening;

namespace SortingClothes
{
    public class Hit : MonoBehaviour
    {
        public bool _hit1;//叠好衣服的碰撞
        public bool _hit2;//短裤的碰撞
        public bool _hit3;//袜子的碰撞
        public bool _hit4;//手的碰撞

        private void OnTriggerEnter(Collider col)
        {
            // Matching is by exact GameObject name, so a renamed collider never sets a flag;
            // colliders with any other name change nothing but are still logged.
            if (col.gameObject.name == "叠好衣服碰撞")
            {
                _hit1 = true;
            }
            else if (col.gameObject.name == "短裤碰撞")
            {
                _hit2 = true;
            }
            else if (col.gameObject.name == "袜子碰撞")
            {
                _hit3 = true;
            }
            else if (col.gameObject.name == "手碰撞")
            {
                _hit4 = true;
            }
            Debug.Log(col.gameObject.name);
        }

        /// <summary>
        /// Each flag is one bool, not a count, so if two same-named colliders overlap, the first
        /// exit clears the flag while the other is still inside.
        /// </summary>
        private void OnTriggerExit(Collider col)
        {
            if (col.gameObject.name == "叠好衣服碰撞")
            {
                _hit1 = false;
            }
            else if (col.gameObject.name == "短裤碰撞")
            {
                _hit2 = false;
            }
            else if (col.gameObject.name == "袜子碰撞")
            {
                _hit3 = false;
            }
            else if (col.gameObject.name == "手碰撞")
            {
                _hit4 = false;
            }
        }
    }

}
