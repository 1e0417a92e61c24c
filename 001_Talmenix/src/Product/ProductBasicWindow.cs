/*
 * Window that scales its content with DOTween, up to 1 over 0.35 s on open and down to 0 over 0.25
 * s on close, calling onComplete when each tween ends.
 */
using UnityEngine;
using Talmenix.Uno;
using Talmenix.Uno.Internal;
using DG.Tweening;

namespace Talmenix.Product
{
    public class ProductBasicWindow : UnoWindow
    {
        public Transform windowContent;


        protected override void PlayOpenAnimation(System.Action onComplete)
        {
            windowContent.DOScale(1f, 0.35f).OnComplete(()=>onComplete());
        }

        protected override void PlayCloseAnimation(System.Action onComplete)
        {
            // Stops any running tween on the content first, so an unfinished open scale cannot
            // keep running against the close.
            DOTween.Kill(windowContent);
            windowContent.DOScale(0f, 0.25f).OnComplete(()=>onComplete());
        }
    }
}
