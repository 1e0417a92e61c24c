/*
 * Moves the object under the pointer with drag gestures and gives subclasses hooks for each
 * pointer event. On pointer-down over a raycast hit, it grabs that object, records its screen
 * offset and depth from the camera, and places it on a camera ray. Each drag event re-projects the
 * object the same way. Pointer-up, or resuming from a pause, releases the object. The empty
 * virtual hooks run after the base movement. While CompletePour is set, no new object can be
 * grabbed and nothing moves, but pointer-up still releases.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
	public class DragBase : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler
	{
		public Camera _miancamera;

		public bool CompletePour { get; set; }

		private bool isDrag;
		private Vector3 _offset;
		private float _distance;

		public Vector3 _deviation = new Vector3(0, 0, 0);

		public float _TargetHorizontal;

		private GameObject CurrentDragObj;

		public void OnPointerDown(PointerEventData eventData)
		{
			if (isDrag || eventData.pointerCurrentRaycast.gameObject == null||CompletePour)
			{
				return;
			}
			isDrag = true;
			// Screen-space gap between the touch and the object's projected centre, so the object
			// keeps its grab point instead of jumping its centre under the finger.
			_offset = (Vector3)eventData.position - _miancamera.WorldToScreenPoint(eventData.pointerPressRaycast.gameObject.transform.position);
			// Depth is fixed once at grab time: camera-to-object distance minus the near clip
			// plane.
			_distance = Vector3.Distance(_miancamera.transform.position, eventData.pointerPressRaycast.gameObject.transform.position) - _miancamera.nearClipPlane;
			CurrentDragObj = eventData.pointerPressRaycast.gameObject;
			// Example: with _distance 10 and _TargetHorizontal 2, the object lands 8 units along
			// the ray through the corrected screen point, then _deviation is added as a world
			// offset.
			CurrentDragObj.transform.position = _miancamera.ScreenPointToRay((Vector3)eventData.position - _offset).GetPoint(_distance - _TargetHorizontal);
			CurrentDragObj.transform.position += _deviation;

			PointerDownHandle(eventData);
		}


		public void OnDrag(PointerEventData eventData)
		{
			if (CompletePour)
			{
				return;
			}
			if (isDrag && CurrentDragObj != null)
			{
				CurrentDragObj.transform.position = _miancamera.ScreenPointToRay((Vector3)eventData.position - _offset).GetPoint(_distance - _TargetHorizontal);
				CurrentDragObj.transform.position += _deviation;

			}
			// The hook runs on every drag event, even when no object is held.
			DragBaseHandle(eventData);
		}
		public void OnPointerUp(PointerEventData eventData)
		{
			isDrag = false;
			CurrentDragObj = null;
			PointerUpHandle(eventData);
		}


		public void OnApplicationPause(bool pauseStatus)
		{
			// State is cleared only on resume, so a drag cut off by a pause does not carry on
			// afterwards.
			if (!pauseStatus)
			{
				isDrag = false;
				CurrentDragObj = null;
			}
		}

		protected virtual void PointerDownHandle(PointerEventData eventData)
		{

		}

		protected virtual void PointerUpHandle(PointerEventData eventData)
		{

		}

		protected virtual void DragBaseHandle(PointerEventData eventData)
		{

		}

		protected virtual void BeginDragBaseHandle(PointerEventData eventData)
		{

		}
		protected virtual void EndDragBaseHandle(PointerEventData eventData)
		{

		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			BeginDragBaseHandle(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			EndDragBaseHandle(eventData);
		}

	}

}
