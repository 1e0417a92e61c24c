/*
 * Keeps this object at a fixed screen-space offset from its parent ThermometerProp. Start records
 * that offset and this object's screen depth. Each Update takes the prop's current screen
 * position, subtracts the offset, and converts the result back to world space at the original
 * depth.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;

    public class PosValue : MonoBehaviour
    {
        private float distance;
        private float depthZ;
        private Vector3 screenPos;
        private Vector2 screenPos2;
        private Vector3 propScreenPos;
        private Vector3 lerpScreenPos;
        private Vector3 effectScreenPos;
        // Use this for initialization
        void Start()
        {
            distance = Vector3.Distance(transform.position,Camera.main.transform.position);
            depthZ = Camera.main.WorldToScreenPoint(transform.position).z;
            screenPos = Camera.main.WorldToScreenPoint(transform.position);
            effectScreenPos = Camera.main.WorldToScreenPoint(transform.position);
            propScreenPos = Camera.main.WorldToScreenPoint(transform.GetComponentInParent<ThermometerProp>().transform.position);
            // E.g. a prop at screen (500,300) and this object at (450,320) give an offset of
            // (50,-20). Later the object is placed at the prop's screen position minus (50,-20).
            lerpScreenPos = propScreenPos - effectScreenPos;
        }

        void Update()
        {
            propScreenPos = Camera.main.WorldToScreenPoint(transform.GetComponentInParent<ThermometerProp>().transform.position);
              Vector3 pos2 = Camera.main.WorldToScreenPoint(this.transform.position);
            this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(propScreenPos.x - lerpScreenPos.x, propScreenPos.y - lerpScreenPos.y, depthZ));
        }
    }
}
