using System;
using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// 选择运动: on the main camera; StartDoMove(true) sends the clouds away, StartDoMove(false) brings them in.
    /// </summary>
    public class SeleteSports : MonoBehaviour
    {
        public event Action<bool> StartDoMove;

        /// <summary>
        /// What the select screen's buttons call: true when a sport is chosen, false when the screen comes back.
        /// </summary>
        public void StartMove(bool isHide)
        {
            if (StartDoMove != null)
                StartDoMove(isHide);
        }
    }
}
