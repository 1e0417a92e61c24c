/*
 * Slides this object to targetTrans in half a second, or back to where it stood at Start in one
 * second, whenever the main camera's SeleteSports raises StartDoMove with false or true.
 */
using UnityEngine;
using DG.Tweening;

namespace Talmenix.Olympic
{
    public class CloudMoveInSelete : MonoBehaviour
    {
        public Transform targetTrans;
        /// <summary>
        /// 初始位置
        /// </summary>
        private Vector3 oldPosition;
        private SeleteSports seleteSports;
        // Use this for initialization
        void Start()
        {
            oldPosition = transform.position;
            seleteSports = Camera.main.GetComponent<SeleteSports>();
            // Subscribed only after oldPosition is saved, so a return move always has a place to
            // go back to.
            seleteSports.StartDoMove += Move;
        }

        // Update is called once per frame
        void Update()
        {
        }

        void Move(bool isHide)
        {
            if (!isHide)
            {
                transform.DOMove(targetTrans.position, 0.5f);
            }
            else
            {
                transform.DOMove(oldPosition, 1f);
            }
        }
    }

}
