/*
 * Gives tapped objects a short scale pulse: the raycast hit is tweened to 1.1 over 0.3 seconds,
 * and clicks that hit nothing are ignored.
 */
using Talmenix.Framework.Extension;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class MainRoomTouchControl : MonoBehaviour, IPointerClickHandler
    { 
        public void OnPointerClick(PointerEventData eventData)
        {
            var go = eventData.pointerCurrentRaycast.gameObject;
            if (go == null)
            {
                return;
            }
            Utility.TweenTouchObjScale(go.transform, 1.1f, 0.3f, null);
        }
    }
}
