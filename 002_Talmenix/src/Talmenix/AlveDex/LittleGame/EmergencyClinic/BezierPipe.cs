using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// The stethoscope's tube, a pipe of radius r along its curve.
    /// </summary>
    public class BezierPipe : MonoBehaviour
    {
        public float r = 0.01f;
    }
}
