/*
 * While enabled, moves the object from LocalStarPos to LocalEndPos in 1 s passes, looping forever
 * with the chosen loop type. Disabling kills the tween and puts it back at the start.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;
    using DG.Tweening;
    public class WhiteArrow : MonoBehaviour
    { 
        public Vector3 LocalStarPos;
        public Vector3 LocalEndPos;
        public LoopType loopType=LoopType.Yoyo;

        void OnEnable()
        {
            this.transform.localPosition = LocalStarPos;
            this.transform.DOLocalMove(LocalEndPos, 1f).SetLoops(-1, loopType);
        }

        void OnDisable()
        {
            DOTween.Kill(this.transform);
            this.transform.localPosition = LocalStarPos;
        }
    }
}
