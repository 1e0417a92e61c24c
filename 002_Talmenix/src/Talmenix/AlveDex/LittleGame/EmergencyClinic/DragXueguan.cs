/*
 * Lets a pointer drag one vessel piece in a plane defined by VerticalPlane, clamps it to a local
 * box, and snaps it onto m_TargetTrans when it is released close enough. OnBeginDrag records the
 * grab depth and point. OnDrag turns later pointer positions into an offset from that grab.
 * OnEndDragEvent checks distance and, on a snap, reports to the XinzangguajiProp on the
 * grandparent. The onBeginDrag, onDrag and onEndDrag actions let other code hook each phase.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic {
    using UnityEngine;
    using UnityEngine.EventSystems;
    using DG.Tweening;
    using System;
using bbb.v1;

    public class DragXueguan : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler {
		public Camera MainCamera;

		/// <summary>
		/// Written at drag start but never read here.
		/// </summary>
		private float depthZ;

		/* 初始化位置 */
		public Vector3 InitPos;

		public bool isCanDrag;

		public bool drag;

		public Vector3 LerpPos = new Vector3(0, 0, 0);

		public Transform VerticalPlane;

		/// <summary>
		/// Perpendicular depth of the grab point along VerticalPlane.forward. GetDragDistance
		/// divides by it to keep the piece at this depth.
		/// </summary>
		private float VerticalLineLength;

		private float distance;

		private Vector3 originPointPos;
		private Vector3 originObjPos;

		public Action onBeginDrag;
		public Action onDrag;
		public Action onEndDrag;

		[Header("是否垂直地面拖动")]
		public bool m_IsVerticalGround;
		[Header("目标位置")]
		public Transform m_TargetTrans;

		private XinzangguajiProp m_XinzangguajiProp;

		public Transform m_CurrentCaculateDistanceTrans;

		public void Init()
		{
		}

		void OnDestroy()
		{
			// Destroys whatever object VerticalPlane refers to, including one assigned in the
			// inspector.
			Destroy(VerticalPlane.gameObject);
		}

		void Awake()
		{
			/* 这主要是给自己加了个背景版 */
			if (MainCamera == null)
			{
				MainCamera = Camera.main;
			}
			if (VerticalPlane == null)
			{
				// The invisible, collider-less cube sits 2.5 units in front of the camera at
				// screen centre and faces it. Only its forward direction is used by the drag math.
				GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Cube);

				obj.GetComponent<Collider>().enabled = false;
				obj.GetComponent<MeshRenderer>().enabled = false;
				obj.transform.position = MainCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height / 2f, 2.5f));
				obj.transform.LookAt(MainCamera.transform);

				VerticalPlane = obj.transform;
			}
			if (m_IsVerticalGround)
			{
				VerticalPlane.transform.eulerAngles = new Vector3(90, 0, 0);
			}

			m_CurrentCaculateDistanceTrans = this.transform;
        }

        private void Start()
        {
			touchIndex = 0;

			// Requires the grandparent to carry XinzangguajiProp; SucceenOne is later called on
			// this cached reference.
			m_XinzangguajiProp = transform.parent.parent.GetComponent<XinzangguajiProp>();
		}

        private void Update()
        {
        }

		public void OnBeginDrag(PointerEventData eventData)
		{


			// Refuses a new drag while any tween runs on this transform, such as a tip pulse or
			// the 0.5 s snap.
			if (DG.Tweening.DOTween.IsTweening(this.transform))
				return;

			// Only the pointer whose id equals touchIndex, which Start sets to 0, can start a
			// drag.
			if (isCanDrag && eventData.pointerId == touchIndex)
			{
				touchIndex = eventData.pointerId;

				depthZ = MainCamera.WorldToScreenPoint(transform.position).z;
				InitPos = transform.position;
				drag = true;

				// Uses the raycast hit distance of the press, so the press must have hit this
				// object's collider for the depth to be meaningful.
				distance = eventData.pointerPressRaycast.distance;
				VerticalLineLength = GetVerticalLine(eventData.position, distance);
				originPointPos = GetWorldPos(eventData.position, distance);
				originObjPos = this.gameObject.transform.position;
               OnBeginDragEvent(eventData);
                currentEventData = eventData;
            }
		}

		public void OnDrag(PointerEventData eventData)
		{

			/* 没有被拖动 */
			if (!drag || !isCanDrag) return;

			if (touchIndex == eventData.pointerId)
			{
				Vector3 tmp = GetWorldPos(eventData.position, GetDragDistance(eventData.position));
				Vector3 changeValue = tmp - originPointPos;

				// The piece moves by the same world offset as the pointer's point, measured from
				// where both were at drag start. The result is converted to parent space so it can
				// be clamped.
				Vector3 tempPos = transform.parent.InverseTransformPoint(originObjPos + changeValue);

				DebugBuild.Log("血管本地坐标" + tempPos);

				// The limits depend on the object's name. For "血管3", a local (0.1, -0.06) becomes
				// (0.07, -0.05). The z value is never clamped.
				if (this.name == "血管3")
				{
					if (tempPos.x >= 0.07f)
					{
						tempPos.x = 0.07f;
					}
					if (tempPos.x <= -0.07f)
					{
						tempPos.x = -0.07f;
					}
					if (tempPos.y >= 0.07f)
					{
						tempPos.y = 0.07f;
					}
					if (tempPos.y <= -0.05f)
					{
						tempPos.y = -0.05f;
					}

				}
				else if (this.name == "血管0")
				{
					if (tempPos.x >= 0.08f)
					{
						tempPos.x = 0.08f;
					}
					if (tempPos.x <= -0.07f)
					{
						tempPos.x = -0.07f;
					}
					if (tempPos.y >= 0.055f)
					{
						tempPos.y = 0.055f;
					}
					if (tempPos.y <= -0.07f)
					{
						tempPos.y = -0.07f;
					}

				}
				else
				{
					if (tempPos.x >= 0.07f)
					{
						tempPos.x = 0.07f;
					}
					if (tempPos.x <= -0.07f)
					{
						tempPos.x = -0.07f;
					}
					if (tempPos.y >= 0.05f)
					{
						tempPos.y = 0.05f;
					}
					if (tempPos.y <= -0.05f)
					{
						tempPos.y = -0.05f;
					}

				}



				transform.localPosition = tempPos;


                OnDragEvent(eventData);
                currentEventData = eventData;
			}
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if (!drag)
				return;
			if (touchIndex != eventData.pointerId)
			{
				return;
			}
			if (!isCanDrag)
				return;
			drag = false;
			OnEndDragEvent(eventData);
		}

        /// <summary>
        /// If the app is suspended mid-drag, the drag is ended using the last stored event, so
        /// onEndDrag and the snap check still run.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                if (!drag)
                    return;
                drag = false;
                if (currentEventData != null)
                {
                    OnEndDragEvent(currentEventData);
                }
            }
        }
		
		public virtual void OnBeginDragEvent(PointerEventData eventData)
		{
			if (onBeginDrag != null)
			{
				onBeginDrag();
			}

			GetComponentInParent<XinzangguajiProp>().StopTipXueguan();

			// Turns the piece toward the target's rotation over 0.5 s as soon as it is picked up.
			transform.DORotate(m_TargetTrans.transform.eulerAngles, 0.5f);
		}

		public virtual void OnDragEvent(PointerEventData eventData)
		{
			if (onDrag != null)
			{
				onDrag();
			}
		}

		public virtual void OnEndDragEvent(PointerEventData eventData)
		{
			if (onEndDrag != null)
			{
				onEndDrag();
			}

			// Undoes the 1.2 scale set in OnPointerDown and restarts the parent's tip timer.
			transform.localScale = Vector3.one;
			GetComponentInParent<XinzangguajiProp>().TipScaleXueguan();
			// The Vector3 positions convert to Vector2 here, so world z is ignored; x and y must
			// both be within 0.08 for a snap.
			if (Vector2.Distance(transform.position, m_TargetTrans.transform.position) < 0.08f)
			{
				// Clearing isCanDrag blocks any further drags. The effect, the success count and
				// the collider shutdown happen only after the 0.5 s rotation completes.
				isCanDrag = false;
				transform.DOMove(m_TargetTrans.transform.position, 0.5f);
				transform.DORotate(m_TargetTrans.transform.eulerAngles, 0.5f).OnComplete(() =>
				{
					var tempGo = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.桥接成功));
					tempGo.transform.parent = transform.Find("dj_血管/桥接位置");
					tempGo.transform.localPosition = Vector3.zero;
					Destroy(tempGo, 3f);

					m_XinzangguajiProp.SucceenOne();
					SoundManager.Instance.PlaySound(SoundType.YX1703012, true);
					transform.GetComponent<Collider>().enabled = false;
				});
			}

		}


		float GetVerticalLine(Vector2 mousePos, float distance)
		{
			// Returns distance × cos(angle between the pointer ray and the plane's forward
			// direction). A 2-unit hit at 60° gives a depth of 1.
			Ray ray = MainCamera.ScreenPointToRay(mousePos);
			Ray overMouseRay = new Ray(MainCamera.transform.position, new Vector3(VerticalPlane.transform.forward.x, VerticalPlane.transform.forward.y, VerticalPlane.transform.forward.z));

			Vector3 playerDirection = ray.direction;
			Vector3 cheaterStepDirection = overMouseRay.direction;
			float angle = Vector3.Angle(playerDirection, cheaterStepDirection);

			return distance * Mathf.Cos(angle * Mathf.Deg2Rad);
		}

		float GetDragDistance(Vector2 mousePos)
		{
			Ray overMouseRay = new Ray(MainCamera.transform.position, new Vector3(VerticalPlane.transform.forward.x, VerticalPlane.transform.forward.y, VerticalPlane.transform.forward.z));

			Ray ray = MainCamera.ScreenPointToRay(mousePos);
			Vector3 playerDirection = ray.direction;
			Vector3 cheaterStepDirection = overMouseRay.direction;
			float angle = Vector3.Angle(playerDirection, cheaterStepDirection);

			// Inverse of GetVerticalLine: with a depth of 1, a ray at 0° gives 1 and a ray at 60°
			// gives 2. Rays near 90° give very large distances.
			return VerticalLineLength / Mathf.Cos(angle * Mathf.Deg2Rad);
		}

		protected Vector3 GetWorldPos(Vector2 mousePos, float distance)
		{
			Ray ray = MainCamera.ScreenPointToRay(mousePos);
			return ray.GetPoint(distance);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			transform.localScale = Vector3.one * 1.2f;
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			transform.localScale = Vector3.one;
		}
		private Touch touch;
		private int touchIndex;
		/// <summary>
		/// Last begin or drag event, kept so OnApplicationPause can end the drag.
		/// </summary>
		private PointerEventData currentEventData;
	}
}
