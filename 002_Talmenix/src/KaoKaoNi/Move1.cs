/*
 * While StartMove is active, bobs the object vertically around the local y recorded in Start:
 * PingPong(Time.time*15, 10) minus 5 gives an offset from -5 to 5.
 */
using UnityEngine;

namespace KaoKaoNi
{
    /// <summary>
    /// 通关孩子移动
    /// </summary>
    public class Move1 : MonoBehaviour
    {
        float _hy = 0;
        private bool _move;

        void Start()
        {
            _hy = transform.localPosition.y;
    
        }

        public void StartMove()
        {
            _move = true;
        }

        public void StopMove()
        {
            _move = false;
        }

        void Update()
        {
            if (_move)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, _hy + (Mathf.PingPong(Time.time * 15, 10) - 5), transform.localPosition.z);             
            }           

        }
    }
}
