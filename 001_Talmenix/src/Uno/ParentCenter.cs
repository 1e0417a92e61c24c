using System;
using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// The parents' centre panel; its close button calls Close.
    /// </summary>
    public class ParentCenter : MonoBehaviour
    {
        public event EventHandler OnClose;

        public void Close()
        {
            gameObject.SetActive(false);
            if (OnClose != null)
                OnClose(this, EventArgs.Empty);
        }
    }
}
