/*
 * Runs a drag-and-drip step of the cut-treatment minigame. OnDrag moves the dragged object under
 * the pointer and casts a ray through the screen point of head, setting _isCatch when something
 * whose name contains _targetName is hit. While the left mouse button is held and _isCatch is set,
 * Update shows ShuiDiEffect and reports progress once per _intetTime seconds to
 * CureCutManager.CureCutStep. Releasing the button after three counts ends the step and calls
 * HideHongYaoShui. Pointer down and up forward ResetTip_TRUE and ResetTip_FALSE to CureCutManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class CureCutYaoControl : SODragObjectBase
    {
        //已拖动
        private bool _isDraging = false;
        /// <summary>
        /// Screen-space depth of endPoint in the main camera, read once in Start; OnDrag keeps the
        /// object at this depth.
        /// </summary>
        private float _oriScreenZ;
        /// <summary>
        /// Written by OnDrag and read every frame by Update, so it keeps its last value after the
        /// drag ends while the button is still held.
        /// </summary>
        private bool _isCatch = false;

        //定时器
        private float _currentTime = 0;
        /// <summary>
        /// One count is added per _intetTime seconds of dripping; progress sent to the manager is
        /// _currentCount / _maxCount.
        /// </summary>
        private float _currentCount = 0;
        private float _intetTime = 1;
        private float _maxCount = 3;
        private string _targetName = "伤口";
        public GameObject ShuiDiEffect;
        public Transform head;
        public Transform endPoint;
        /// <summary>
        /// Only OnBeginDrag reads this gate, so another script must set it to true before dragging
        /// works; InitData and completion set it back to false.
        /// </summary>
        public bool _isCanDrag = false;

        private bool _isFirstTime = true;

        /// <summary>
        /// Resets the per-round state so the step can be replayed; the drip counters restart from
        /// zero.
        /// </summary>
        public void InitData()
        {
            _isCanDrag = false;
            _isDraging = false;
            _isCatch = false;
            _isFirstTime = true;
            _currentTime = 0;
            _currentCount = 0;
        }

        protected override void Start()
        {
            base.Start();
            _oriScreenZ = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.WorldToScreenPoint(endPoint.position).z;
        }
        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            if (_isCanDrag)
            {
                _isDraging = true;
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            if (_isDraging == true)
            {
                // The depth is kept fixed so the pointer maps onto a plane rather than onto the
                // camera's near plane.
                Vector3 eventPos = new Vector3(eventData.position.x, eventData.position.y, _oriScreenZ);
                Vector3 targetPos = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.ScreenToWorldPoint(eventPos);
                transform.position = targetPos;

                // The ray goes through the screen position of head, not the pointer, so only the
                // head of the object decides what is hit.
                Vector3 v1 = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.WorldToScreenPoint(head.position);
                Ray ray = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.ScreenPointToRay(v1);
                RaycastHit[] hitObjs = Physics.RaycastAll(ray);
                if (hitObjs.Length == 0)
                {
                    _isCatch = false;
                    return;
                }
                else
                {
                    foreach (var item in hitObjs)
                    {
                        // A substring match, so any hit object whose name contains _targetName
                        // counts; the first match ends the loop.
                        if (item.transform.name.Contains(_targetName))
                        {
                            _isCatch = true;
                            break;
                        }
                        _isCatch = false;

                    }
                }
            }

        }
        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);

            _isDraging = false;

            if (_currentCount >= 3 && _isCatch)
            {
                _isCatch = false;
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            SOMonoSingleton<CureCutManager>.Ins.ResetTip_TRUE();
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            SOMonoSingleton<CureCutManager>.Ins.ResetTip_FALSE();
        }

        private void Update()
        {
            if (Input.GetMouseButton(0))
            {
                if (_isCatch == true)
                {
                    // This uses the global mouse state, not the drag state, so dripping continues
                    // while the button is held even after OnEndDrag.
                    _currentTime = _currentTime + Time.deltaTime;
                    ShuiDiEffect.SetActive(true);
                    if (_currentTime >= _intetTime)
                    {
                        _currentCount += 1;
                        // For example, after 2 counts num is 2 / 3 ≈ 0.67; from the third count
                        // onward it is clamped to 1.
                        float num = _currentCount / _maxCount;
                        if (num >= 1)
                        {
                            num = 1;
                        }
                        SOMonoSingleton<CureCutManager>.Ins.CureCutStep(2, num);


                        _currentTime = 0;
                    }
                }

                else
                {
                    ShuiDiEffect.SetActive(false);
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                ShuiDiEffect.SetActive(false);
                // Completion is checked only on button release, so holding past three counts keeps
                // sending progress of 1.
                if (_currentCount >= 3)
                {
                    _isCatch = false;
                    _isCanDrag = false;
                    _isDraging = false;
                    Debug.Log("红药水滴入完成");
                    SOMonoSingleton<CureCutManager>.Ins.HideHongYaoShui();
                }

            }
        }
    }
}
