using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// One item on the board. Two items with the same ItemName are a pair; Type is what a matched pair does to the
    /// Nian.
    /// </summary>
    public class ItemData : MonoBehaviour
    {
        public string ItemName;
        public ItemType Type;

        private bool _isShake;
        private Quaternion _rotation;

        void Awake()
        {
            _rotation = transform.localRotation;
        }

        /// <summary>
        /// 提示时摇动
        /// </summary>
        public void IsShake(bool isShake)
        {
            _isShake = isShake;
            if (!isShake)
                transform.localRotation = _rotation;
        }

        void Update()
        {
            if (_isShake)
                transform.localRotation = _rotation * Quaternion.Euler(0, 0, Mathf.Sin(Time.time * 20) * 10);
        }
    }
}
