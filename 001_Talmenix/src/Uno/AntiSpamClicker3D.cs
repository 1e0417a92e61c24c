using System;
using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// Raises Click when the object's collider is tapped, at most once in each interval, so a burst of taps is one
    /// click.
    /// </summary>
    [RequireComponent(typeof(Collider))]
    public class AntiSpamClicker3D : MonoBehaviour
    {
        public float interval = 0.5f;
        public event EventHandler Click;
        private float _lastClickTime = float.NegativeInfinity;

        void OnMouseUpAsButton()
        {
            if (Time.unscaledTime - _lastClickTime < interval)
                return;
            _lastClickTime = Time.unscaledTime;
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
