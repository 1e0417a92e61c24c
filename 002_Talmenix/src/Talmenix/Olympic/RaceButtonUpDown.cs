/*
 * Switches this object between two uniform local scales, upScale and downScale, and starts at
 * upScale.
 */
using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;
namespace Talmenix.Olympic
{
    public class RaceButtonUpDown : MonoBehaviour
    {
        public float upScale;
        public float downScale;
        void Start()
        {
            Up();
        }

        public void Up()
        {
            transform.localScale = Vector3.one * upScale;
        }

        public void Down()
        {
            transform.localScale = Vector3.one * downScale;
        }
    }
}
