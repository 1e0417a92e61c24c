using System;
using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// A window of the platform layer: Open shows it, Close hides it again and then raises OnCloseComplete. Subclasses
    /// animate the two and call back when done.
    /// </summary>
    public class UnoWindow : MonoBehaviour
    {
        public event EventHandler OnCloseComplete;

        public void Open(bool animated)
        {
            gameObject.SetActive(true);
            if (animated)
                PlayOpenAnimation(() => { });
        }

        public void Close(bool animated = true)
        {
            if (animated)
                PlayCloseAnimation(CloseComplete);
            else
                CloseComplete();
        }

        private void CloseComplete()
        {
            gameObject.SetActive(false);
            if (OnCloseComplete != null)
                OnCloseComplete(this, EventArgs.Empty);
        }

        protected virtual void PlayOpenAnimation(Action onComplete)
        {
            onComplete();
        }

        protected virtual void PlayCloseAnimation(Action onComplete)
        {
            onComplete();
        }
    }
}
