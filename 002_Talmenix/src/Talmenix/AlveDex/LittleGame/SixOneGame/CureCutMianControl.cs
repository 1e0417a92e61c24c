/*
 * Lets the player drag MianHua once the manager enables it. The drag keeps it at a screen depth
 * fixed in Start and casts a ray from UpCamera through its own position. While a hit's name
 * contains "伤口", drag time builds up and moves the wound shader's first step from 0 to 1 through
 * CureCutStep. Letting go after 1 s of contact calls HideMianHua. Otherwise it flies back to
 * endPoint, unless it is still over the wound. Pointer down and up pause and restart the manager's
 * hint timer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class CureCutMianControl : SODragObjectBase
    {
        public Transform endPoint;
        public bool _isCanDrag;
        private bool _isDraging;
        private float _oriScreenZ;
        private bool _isCatch;
        private float _currentTime;
        private float _MaxTime = 1f;
        private float _timeScale = 1f;
        private string _targetName = "伤口"; 
        public void InitData()
        {
            _isCanDrag = false;
            _isDraging = false;
            _isCatch = false;
            _currentTime = 0;
        }

        protected override void Start()
        {
            base.Start();
            // The screen depth of endPoint, taken from MainCaemra; every drag position uses this
            // depth so the object moves on a fixed plane.
            this._oriScreenZ = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.WorldToScreenPoint(endPoint.position).z;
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
            if (_isDraging)
            {
                // Pointer x and y combined with the fixed depth become the new world position.
                var screenPos = new Vector3(eventData.position.x, eventData.position.y, _oriScreenZ);
                var worldPos = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.ScreenToWorldPoint(screenPos);
                this.transform.position = worldPos;
                // Projects the new position back to screen space so the ray goes through the
                // object itself, not through the raw pointer.
                var pos = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.WorldToScreenPoint(transform.position);
                Ray ray = SOMonoSingleton<CatchBallCameraManager>.Ins.UpCamera.ScreenPointToRay(pos);
                RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity);
                
                if (hits.Length == 0)
                {
                    _isCatch = false;
                    return;
                }
                // _isCatch ends true only if some hit's name matches. The break stops a later hit
                // that doesn't match from clearing it.
                foreach (var item in hits)
                {
                    if (item.transform.name.Contains(_targetName))
                    {
                        CureCutManager.Ins.HideShangKouEffect();
                        _isCatch = true;
                        break;
                    }
                    else
                    {
                        _isCatch = false;
                    }
                }

                if (_isCatch)
                {
                    // Time builds up only on drag frames spent over the wound and isn't reset
                    // between drags, only in InitData. Example: 0.6 s of contact gives step 0.6;
                    // beyond 1 s the step stays at 1.
                    _currentTime += Time.deltaTime;
                    var step = _currentTime / _timeScale;
                    if (step > 1)
                    {
                        step = 1;
                    }

                    CureCutManager.Ins.CureCutStep(1, step);
                }
            }

        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            if (_isDraging)
            {
                _isDraging = false;
                // Compares the total contact time with _MaxTime (1 s). Dragging stays off for the
                // 0.5 s return tween so a new drag can't start mid-flight.
                if (_currentTime >= _MaxTime)
                {
                    Debug.Log("擦拭伤口结束");
                    CureCutManager.Ins.HideMianHua();
                }
                else
                {
                    if (!_isCatch)
                    {
                        _isCanDrag = false;
                        transform.DOMove(endPoint.position, 0.5f).OnComplete(() =>
                        {
                            _isCanDrag = true;
                        });
                    }
                    else
                    {
                        Debug.Log("停留在伤口上，不计时");
                    }
                }

            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            CureCutManager.Ins.ResetTip_TRUE();
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            CureCutManager.Ins.ResetTip_FALSE();
        }
    }
}
