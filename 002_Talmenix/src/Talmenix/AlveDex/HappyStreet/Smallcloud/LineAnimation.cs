/*
 * Sweeps the object's local Y from 213 to -213 over 3 s, restarting from the top forever; PlayTip
 * kills earlier tweens first so repeated calls don't stack.
 */
using DG.Tweening;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class LineAnimation : MonoBehaviour
    {
        private float startPos_Y = 213;
        private float endPos_Y = -213;

        private void Start()
        {
            PlayTip();
        }

        public void PlayTip()
        {
            transform.DOKill();
            transform.localPosition = new Vector3(0, startPos_Y, 0);
            transform.DOLocalMoveY(endPos_Y, 3).SetLoops(-1);
        }
    }
}
