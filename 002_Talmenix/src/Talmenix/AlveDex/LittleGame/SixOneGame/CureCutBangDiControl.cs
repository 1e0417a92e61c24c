/*
 * Lets the player drag a bandage in 3D and stick it onto a wound. A drag can only start after
 * _isCanDrag has been set from outside, and while dragging the object follows the pointer at a
 * fixed screen depth. On release, a ray is cast through the object's screen position. If it hits
 * an object whose name contains the target name, control passes to CureCutManager.FallBangDi; if
 * it misses, the bandage tweens back to endPoint. Pointer down and pointer up also toggle the
 * manager's tip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class CureCutBangDiControl : SODragObjectBase
    {
        public Transform endPoint;
        public bool _isCanDrag = false;
        public bool isFallDown = false; //判断是否已经粘上创可贴了
        private bool _isDraging = false;//是否正在拖拽
        private float _oriScreenZ;//记录投影在屏幕上Z值
        private bool _isCatch = false;
        /// <summary>
        /// Matched with Contains, so any hit object whose name includes this text counts.
        /// </summary>
        private string _targetName = "伤口";//目标物体名字
        /// <summary>
        /// Resets every flag, which leaves dragging off until _isCanDrag is set to true again.
        /// </summary>
        public void InitData()
        {
            _isCanDrag = false; //是否可以开始拖拽
            isFallDown = false; //判断是否已经粘上创可贴了
            _isDraging = false;//是否正在拖拽
            _isCatch = false;
        }
        protected override void Start()
        {
            base.Start();
            // The z of WorldToScreenPoint is endPoint's depth in world units in front of the main
            // camera. It is read once here and reused for every drag.
            _oriScreenZ = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.WorldToScreenPoint(endPoint.position).z;
        }
        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            // A drag that begins while _isCanDrag is false, such as during the return tween, is
            // ignored for its whole length.
            if (_isCanDrag)
            {
                _isDraging = true;
            }
        }
        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            if (_isDraging)
            {
                Vector3 screenPos = new Vector3(eventData.position.x, eventData.position.y, _oriScreenZ);
                Vector3 worPos = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.ScreenToWorldPoint(screenPos);
                transform.position = worPos;
            }
        }
        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            if (!_isDraging)
            {
                return;
            }
            _isDraging = false;
            // Projects the object back to the screen so the ray passes through where the bandage
            // now sits, not through the raw pointer position.
            Vector3 screenPos = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.WorldToScreenPoint(transform.position);
            Ray ray = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.ScreenPointToRay(screenPos);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            if (hits.Length == 0)
            {
                _isCatch = false;
                return;
            }
            else
            {
                // The loop stops at the first match, so _isCatch ends up true if any hit's name
                // matches.
                foreach (RaycastHit hit in hits)
                {
                    //射线打到通过物体作相应反映
                    if (hit.transform.name.Contains(_targetName))
                    {
                        _isCatch = true;
                        break;
                    }
                    else
                    {
                        _isCatch = false;
                    }
                }
            }
            //没有碰撞到,就滑动到原来的位置
            if (!_isCatch)
            {
                _isCanDrag = false;
                // Dragging stays blocked during the 0.5 second return and comes back on only when
                // the tween completes.
                transform.DOMove(endPoint.position, 0.5f).OnComplete(() =>
                {
                    _isCanDrag = true;
                });
            }
            else
            {
                Debug.Log("贴到伤口上了");
                _isCanDrag = false;
                SOMonoSingleton<CureCutManager>.Ins.FallBangDi();
            }
        }
        public override void OnPointerDown(PointerEventData eventData)
        {
            SOMonoSingleton<CureCutManager>.Ins.ResetTip_TRUE();
            // The tip reset above still runs when the press is ignored here.
            if (isFallDown || !_isCanDrag)
            {
                return;
            }
            if (!isFallDown)
            {
                base.OnPointerDown(eventData);
            }
        }
        public override void OnPointerUp(PointerEventData eventData)
        {
            SOMonoSingleton<CureCutManager>.Ins.ResetTip_FALSE();
            if (!isFallDown)
            {
                base.OnPointerUp(eventData);
            }
        }
    }
}
