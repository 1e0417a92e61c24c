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
    }
}
