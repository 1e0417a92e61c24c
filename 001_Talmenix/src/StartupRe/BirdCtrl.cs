/*
 * Play starts two endless DOTween animations. The object rises by UpSpace over one second and
 * back. Meanwhile Heart follows a curve through Points while shrinking to zero and fading out over
 * five seconds, then restarts.
 */
using DG.Tweening;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Talmenix.StartupRe
{
    public class BirdCtrl : MonoBehaviour
    {
        public float UpSpace;
        public Transform Heart;
        public Transform[] Points;
        private Vector3[] _path;

        public void Play()
        {
            transform.DOMove(transform.position + new Vector3(0, UpSpace, 0), 1f).SetLoops(-1, LoopType.Yoyo)
                .SetEase(Ease.Linear);

            // Point positions are copied once when Play runs, so moving Points afterwards does not
            // change the path.
            _path = new Vector3[Points.Length];
            for (int i = 0; i < Points.Length; i++)
            {
                _path[i] = Points[i].position;
            }

            Heart.localScale = Vector3.one;
            var seq = DOTween.Sequence();
            seq.Append(Heart.DOPath(_path, 5, PathType.CatmullRom));
            seq.Join(Heart.DOScale(0, 5));
            seq.Join(Heart.GetComponent<UnityEngine.UI.Image>().DOColor(new Color(1,1,1,0),5));
            seq.SetLoops(-1, LoopType.Restart);
        }
    }
}
