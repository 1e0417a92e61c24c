using System;
using DG.Tweening;
using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Farm
{
    /// <summary>
    /// The farm camera: it goes to each plot in turn when the crops are picked (采摘).
    /// </summary>
    public class FarmCameraController : Singleton<FarmCameraController>
    {
        public Transform[] caizhaiPoints = new Transform[0];

        public void MoveCaiZhai(Action complete, int index, float time)
        {
            var point = caizhaiPoints[index];
            transform.DORotateQuaternion(point.rotation, time);
            transform.DOMove(point.position, time).OnComplete(() =>
            {
                if (complete != null)
                    complete();
            });
        }
    }
}
