/*
 * Lets a pointer drag this 3D object in front of the camera. A press records the camera-to-object
 * distance, that distance's depth along an invisible plane's facing axis, and the world point
 * under the pointer. Each drag step finds the point on the new pointer ray at that same depth
 * along the axis and shifts the object by the change, unless the result comes near the screen
 * edges. Pointer up, or pausing the app, ends the drag and runs the end callbacks. Drag state
 * follows pointer down and up rather than the begin and end drag events.
 */
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using System;
    using DG.Tweening;

    public class DragStuffBase : MonoBehaviour, IBeginDragHandler,IDragHandler,IEndDragHandler,IPointerDownHandler,IPointerUpHandler
    {
        public Camera MainCamera;//主摄像机
        private float depthZ = 0;
        public Vector3 InitPos; //初始位置
        public bool isCanDrag;
        private bool drag;//是否在拖动
        public Transform VerticalPlane;//垂直平面，以平面法线为射线，与主射线获得夹角计算出长度
        /// <summary>
        /// Depth of the press point along the plane's forward axis, set on pointer down.
        /// GetDragDistance divides it by a cosine to find how far along each new pointer ray to go.
        /// </summary>
        private float VerticalLineLength;//垂线的长度
        /// <summary>
        /// Camera-to-object distance minus the near clip plane, taken at pointer down.
        /// </summary>
        private float distance;
        /// <summary>
        /// World point under the pointer at press time; drag offsets are measured from it.
        /// </summary>
        private Vector3 originPointPos;
        /// <summary>
        /// Object position at press time plus LerpPos; each drag places the object at this plus the
        /// pointer's offset.
        /// </summary>
        private Vector3 originObjPos;
        // 开始拖拽
        public Action onBeginDrag;
        // 拖拽中
        public Action onDrag;
        // 结束拖拽
        public Action onEndDrag;
        public Action BeginDragTip; //开始拖拽第一次杯子提示
        public Action CancleTip;//取消提示
        public float DepthZLerp = -0.3f;
        /// <summary>
        /// Added to the press-time position, so the first drag step moves the object by this extra
        /// offset.
        /// </summary>
        public Vector3 LerpPos = new Vector3(0, 0, 0);
        [Header("是否垂直地面拖动")]
        public bool m_IsVerticalGround;

        /// <summary>
        /// Its distance from the camera sets the drag depth; Awake points it at this object.
        /// </summary>
        public Transform m_CurrentCaculateDistanceTrans;

        /// <summary>
        /// Rest scale, captured in Awake and replaceable through UpdateInitScale. Pointer down
        /// enlarges it and pointer up restores it.
        /// </summary>
        private Vector3 InitScale;

        private Touch touch;

        /// <summary>
        /// Pointer id this component answers to. Start sets it to 0, and OnPointerDown accepts only
        /// a pointer whose id already matches, so no other pointer can start a drag.
        /// </summary>
        private int touchIndex = 0;

        /// <summary>
        /// Last event data from a press or drag step, passed to OnEndDragEvent when the app pauses
        /// mid-drag.
        /// </summary>
        private PointerEventData currentEventData;

        public void Init()
        {

        }
         public void UpdateInitScale(Vector3 scaleValue)
        {
            this.InitScale = scaleValue;
        }

        void OnDestroy()
        {
            // The plane is destroyed with this object unless a StoneBreakMachine is on it.
            if (this.GetComponent<StoneBreakMachine>() == null) Destroy(this.VerticalPlane.gameObject);
        }

        void Awake()
        {
            // 获得主摄像机
            if (this.MainCamera == null)
                this.MainCamera = Camera.main;
            // With no plane assigned, an invisible cube is built with its collider off so it
            // cannot catch raycasts. It sits 2.5 units from the camera at screen centre and is
            // turned toward the camera. The drag maths reads only its forward axis.
            if (this.VerticalPlane == null)
            {
                GameObject verticalPlane = GameObject.CreatePrimitive(PrimitiveType.Cube);
                verticalPlane.GetComponent<Collider>().enabled=false;
                verticalPlane.GetComponent<MeshRenderer>().enabled = false;
                //距相机2.5米
                verticalPlane.transform.position=MainCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height / 2f, 2.5f));
                verticalPlane.transform.LookAt(MainCamera.transform);
                this.VerticalPlane = verticalPlane.transform;



                // For these two prop types the plane is parented to the main camera so it moves
                // and turns with it. Start applies the same rule again, which also covers a plane
                // set in the Inspector.
                if (this.GetComponent<PropBase>() != null)
                {
                    switch (this.GetComponent<PropBase>().m_CurrentPropType)
                    {
                        case PropType.冷冻干雾:
                        case PropType.消毒喷雾:
                            this.VerticalPlane.transform.parent = Camera.main.transform;
                            break;
                    }
                }
               
            }
         
            // Rotating to 90° on X points the plane's forward axis straight down, so drag points
            // keep a constant vertical depth below the camera and the object moves at a fixed
            // height.
            if (m_IsVerticalGround)
            {
                (this.VerticalPlane).transform.eulerAngles = new Vector3(90, 0, 0);
            }

            m_CurrentCaculateDistanceTrans = this.transform;
            InitScale = this.transform.localScale;
        }

        void Start()
        {
            if (this.GetComponent<PropBase>() != null)
            {
                switch (this.GetComponent<PropBase>().m_CurrentPropType)
                {
                    case PropType.冷冻干雾:
                    case PropType.消毒喷雾:
                        this.VerticalPlane.transform.parent = Camera.main.transform;
                        break;
                }
            }

            touchIndex = 0;
        }

        void Update()
        {
        }


        public void OnBeginDrag(PointerEventData eventData)
        {

        }

        // 拖拽中
        public void OnDrag(PointerEventData eventData)
        {
            // Ignored unless a press on this object started the drag and dragging is still
            // allowed.
            if (!drag || !isCanDrag)
                return;

            if (this.touchIndex == eventData.pointerId)
            {
                Vector3 newPos = GetWorldPos(eventData.position, GetDragDistance(eventData.position));
                Vector3 newOffset = newPos - originPointPos;
                Vector3 targetPos = originObjPos + newOffset;
                //超出屏幕就不再移动
                Vector2 returnPos = ((Vector2)(Camera.main.WorldToScreenPoint(targetPos)));
                // The drag callback fires and the event is stored before the edge test, so
                // listeners hear every step, even a refused one.
                OnDragEvent(eventData);
                this.currentEventData = eventData;
                if (GetComponent<StoneBreakMachine>() == null)
                {
                    // A move is dropped if it would land within a tenth of the width from a side
                    // or an eighth of the height from top or bottom. On 1920×1080 the target must
                    // stay inside x 192–1728 and y 135–945; otherwise the object keeps its last
                    // position.
                    if (returnPos.x <= Screen.width / 10f || returnPos.x >= Screen.width - Screen.width / 10f || returnPos.y <= Screen.height / 8f || returnPos.y >= Screen.height - Screen.height / 8f)
                        return;
                }
                else
                {
                    // With a StoneBreakMachine the margin is a fifteenth on every side, e.g. 128
                    // px on a 1920-wide screen.
                    if (returnPos.x <= Screen.width / 15f || returnPos.x >= Screen.width - Screen.width / 15f || returnPos.y <= Screen.height / 15f || returnPos.y >= Screen.height - Screen.height / 15f)
                        return;
                }
                // 眼药水 props go straight to the pointer's world point, with no press offset, so
                // they sit under the pointer.
                if (GetComponent<PropBase>() != null&&GetComponent<PropBase>().m_CurrentPropType==PropType.眼药水)
                {
                    this.transform.position = newPos;
                }
                else
                {
                    base.transform.position = originObjPos + newOffset;
                }
                

            }
        }

        // 结束拖拽
        public void OnEndDrag(PointerEventData eventData)
        {

        }
        /// <summary>
        /// Pausing during a drag ends it and reports through OnEndDragEvent with the last stored
        /// event data.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                //MouseUp
                if (!drag)
                    return;

                drag = false;

                if (currentEventData != null)
                    OnEndDragEvent(currentEventData);
            }
        }
          
        //统一事件

        public virtual void OnBeginDragEvent(PointerEventData eventData)
        {
            if (onBeginDrag != null)
                onBeginDrag();
        }

        public virtual void OnDragEvent(PointerEventData eventData)
        {
            if (onDrag != null)
                onDrag();
        }

        /// <summary>
        /// The end callback and then the tip callback run after each finished drag.
        /// </summary>
        public virtual void OnEndDragEvent(PointerEventData eventData)
        {
            if (onEndDrag != null)
                onEndDrag();
            if (BeginDragTip != null)
            {
                this.BeginDragTip();
            }
        }


        /// <summary>
        /// 拿到垂线长度
        /// </summary>
        float GetVerticalLine(Vector2 mousePos, float distance)
        {
            // Scales distance by the cosine of the angle between the pointer ray and the plane's
            // forward axis. This gives the press point's depth along that axis.
            Ray ray1 = MainCamera.ScreenPointToRay(mousePos);
            Ray ray2 = new Ray(MainCamera.transform.position, new Vector3(VerticalPlane.transform.forward.x, VerticalPlane.transform.forward.y, VerticalPlane.transform.forward.z));

            Vector3 v1 = ray1.direction;
            Vector3 v2 = ray2.direction;
            float angle = Vector3.Angle(v1, v2);
            return distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        }

        /// <summary>
        /// 拿到距离，获得鼠标的世界坐标位置
        /// </summary>
        float GetDragDistance(Vector2 mousePos)
        {
            // Inverse of GetVerticalLine: it finds how far along the current ray the depth along
            // the axis equals VerticalLineLength. Both values use the same pair of directions, so
            // their cosine signs cancel. E.g. a length of 5 and a ray 60° off the axis give 5 /
            // 0.5 = 10. Near 90° the cosine nears zero and the distance grows without bound.
            Ray ray2 = new Ray(MainCamera.transform.position, new Vector3(VerticalPlane.transform.forward.x, VerticalPlane.transform.forward.y, VerticalPlane.transform.forward.z));
            Ray ray1 = MainCamera.ScreenPointToRay(mousePos);
            Vector3 v1 = ray1.direction;
            Vector3 v2 = ray2.direction;
            float angle = Vector3.Angle(v1, v2);
            return VerticalLineLength / Mathf.Cos(angle * Mathf.Deg2Rad);
        }

        protected Vector3 GetWorldPos(Vector2 mousePos, float distance)
        {
            return MainCamera.ScreenPointToRay(mousePos).GetPoint(distance);
        }


        public void OnPointerDown(PointerEventData eventData)
        {
     
            // A press is ignored while a DOTween tween runs on this transform.
            if (DOTween.IsTweening(this.transform))
            {
                return;
            }
            if (isCanDrag && eventData.pointerId == this.touchIndex)
            {
                this.touchIndex = eventData.pointerId;
                depthZ = MainCamera.WorldToScreenPoint(transform.position).z;
                InitPos = transform.position;
                drag = true;
              

                Ray ray = MainCamera.ScreenPointToRay(new Vector2(eventData.position.x, eventData.position.y));
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == gameObject)
                    {

                    }
                }
                // The order matters here: distance feeds VerticalLineLength and the start point,
                // and GetDragDistance later relies on VerticalLineLength.
                distance = Vector3.Distance(MainCamera.transform.position, this.m_CurrentCaculateDistanceTrans.transform.position) - MainCamera.nearClipPlane;
                VerticalLineLength = GetVerticalLine(eventData.position, distance);
                originPointPos = GetWorldPos(eventData.position, distance);
                originObjPos = gameObject.transform.position + LerpPos;

                OnBeginDragEvent(eventData);
                this.currentEventData = eventData;
                if (this.CancleTip != null) this.CancleTip();

                // Enlarged by 0.15 per axis while held, e.g. scale 1 becomes 1.15; OnPointerUp
                // restores InitScale.
                this.transform.localScale = InitScale + new Vector3(0.15f, 0.15f, 0.15f);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Only the pointer that started the drag can end it.
            if (drag == false || this.touchIndex != eventData.pointerId || !isCanDrag)
                return;

            this.transform.localScale = this.InitScale;
            drag = false;
            OnEndDragEvent(eventData);
        }
    }
}
