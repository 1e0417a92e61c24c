/*
 * Pulses scale between 2 and 2.2, one second each way, while enabled; OnEnable resets it to 2
 * first.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;
    using DG.Tweening;
    public class ZhunxinScale : MonoBehaviour
    {
        void OnEnable()
        {
            transform.localScale = Vector3.one * 2;
            transform.DOScale(Vector3.one * 2.2f, 1f).SetLoops(-1, LoopType.Yoyo);
        }
        void OnDisable()
        {
            DOTween.Kill(transform);
        }
    }
}
