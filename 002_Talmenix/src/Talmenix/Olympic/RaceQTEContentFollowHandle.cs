/*
 * Each frame sets this RectTransform's width to target's anchored x position and keeps its height,
 * so the content stretches to wherever the handle sits.
 */
using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;

namespace Talmenix.Olympic
{
    public class RaceQTEContentFollowHandle : MonoBehaviour
    {
        public RectTransform target;
        RectTransform rectTrans;

        void Start()
        {
            rectTrans = GetComponent<RectTransform>();

        }

        void Update()
        {
            rectTrans.sizeDelta = new Vector2(target.anchoredPosition.x, rectTrans.sizeDelta.y);
        }
    } 
}
