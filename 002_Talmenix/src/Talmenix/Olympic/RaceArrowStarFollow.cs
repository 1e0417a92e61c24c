/*
 * Each frame keeps this object at its starting distance from target, placed behind target along
 * the direction of target's z rotation; at 90 degrees it sits directly below.
 */
using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;
namespace Talmenix.Olympic
{
    public class RaceArrowStarFollow : MonoBehaviour
    {
        public RectTransform target;

        float offset;
        void Start()
        {
            offset = (target.position - transform.position).magnitude;
        }
        void Update()
        {
            float rad = target.rotation.eulerAngles.z * Mathf.Deg2Rad;
            float x = Mathf.Cos(rad), y = Mathf.Sin(rad);

            transform.position = target.position - offset * new Vector3(x, y).normalized;
        }
    } 
}
