using System;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// Serializable so Unity can edit instances in the inspector; time is a float with no unit
    /// shown.
    /// </summary>
    [Serializable]
    public struct CatchBallData
    {
        public Vector3 InitPosition;
        public Vector3 EndPosition;
        public float time;
    }
}
