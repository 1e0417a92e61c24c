/*
 * Records the world rotation and position, local scale and local position in Awake, before
 * anything later moves the object.
 */
using UnityEngine;

namespace SortingClothes
{
    public class Information : MonoBehaviour
    {
        public Quaternion _rotation;
        public Vector3 _position;
        public Vector3 _scale;
        public Vector3 _localPosition;
        private void Awake()
        {
            _rotation = transform.rotation;
            _position = transform.position;
            _scale = transform.localScale;
            _localPosition = transform.localPosition;
        }
    }
}
