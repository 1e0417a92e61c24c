/*
 * Lets the player drag NieZi to pick up pieces and drop them on the PanZi. Dragging moves the tool
 * at a fixed MainCaemra depth. While the tool holds nothing, a ray through Head finds the first
 * hit whose name contains "木屑", and OnTakeMuCiSuccess picks it up. Releasing while holding a piece
 * casts a ray from the pointer. A hit whose name contains "Trigger" places the piece through
 * OnPutSuccess. After five placements the manager's HidePanAndNie ends the stage. Releasing
 * without a piece flies the tool back to endPoint.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class CureCutNieControl : SODragObjectBase
    {
        public Animator animator;
        public Transform Head;
        public Transform endPoint;
        /// <summary>
        /// Slots for placed pieces, filled in order: the first placement uses element 0 and the
        /// fifth uses element 4.
        /// </summary>
        public Transform[] muEndPont = new Transform[5];
        public GameObject ShowMuCi;

        public bool _isCanDrag;
        private bool _isDraging;
        private float _oriScreenZ;
        private Transform _panziTrans;
        public bool _isCatch;
        private Transform _targetCatch;
        private int _catchCount;
        private string _targetName = "木屑";
        private string _endName = "Trigger";
        /// <summary>
        /// Makes sure ShowPanZi runs only on the first pickup of a run; InitData sets it back to
        /// true.
        /// </summary>
        private bool _isFirstTimeCatch=true;

        public void InitData()
        {
            _isCanDrag = false;
            _isDraging = false;
            _isCatch = false;
            _targetCatch = null;
            _isFirstTimeCatch = true;
            _catchCount = 0;
        }

        protected override void Start()
        {
            base.Start();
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
                var screenPos = new Vector3(eventData.position.x, eventData.position.y, _oriScreenZ);
                var worldPos = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.ScreenToWorldPoint(screenPos);
                this.transform.position = worldPos;
                // While the tool holds a piece it still follows the pointer, but skips the pickup
                // ray, so it holds only one piece at a time.
                if (_isCatch)
                {
                    return;
                }
                // The ray goes through Head's screen position instead of the pointer's, so a
                // pickup counts only where the tool's head is.
                var pos = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.WorldToScreenPoint(Head.position);
                Ray ray = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.ScreenPointToRay(pos);
                RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity);
                if (hits.Length == 0)
                {
                    return;
                }
                foreach (var item in hits)
                {
                    if (item.transform.name.Contains(_targetName))
                    {
                        _isCatch = true;
                        _targetCatch = item.transform;
                        OnTakeMuCiSuccess();
                        break;
                    }
                }
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            if (_isDraging)
            {
                _isDraging = false;
                if (!_isCatch)
                {
                    _isCanDrag = false;
                    transform.DOMove(endPoint.position, 0.5f).OnComplete(()=> 
                    {
                        _isCanDrag = true;
                    });
                }
                else
                {
                    // Placement tests the pointer position, not Head. If nothing named "Trigger"
                    // is hit, the tool keeps its piece and stays where it was dropped, and
                    // dragging stays enabled for another try.
                    Ray ray = SOMonoSingleton<CatchBallCameraManager>.Ins.MainCaemra.ScreenPointToRay(eventData.position);
                    RaycastHit[] hits = Physics.RaycastAll(ray, Mathf.Infinity);
                    if (hits.Length == 0)
                    {
                        return;
                    }
                    foreach (var item in hits)
                    {
                        if (item.transform.name.Contains(_endName))
                        {
                            // The trigger's parent becomes the container that the placed piece is
                            // parented to.
                            _panziTrans = item.transform.parent;
                            OnPutSuccess();
                        }
                        else
                        {
                            Debug.Log("未放置成功");
                        }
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

        /// <summary>
        /// Switches the hint to PanZi and hides the picked piece under the tool. ShowMuCi is shown
        /// on the tool instead, and the animator gets its "isCatch" trigger.
        /// </summary>
        public void OnTakeMuCiSuccess()
        {
            CureCutManager.Ins._currentState = CureState.PanZo;
            _isCatch = true;
            if (_isFirstTimeCatch)
            {
                _isFirstTimeCatch = false;
                CureCutManager.Ins.ShowPanZi();
            }
            animator.SetTrigger("isCatch");
            _targetCatch.parent = transform;
            _targetCatch.gameObject.SetActive(false);
            ShowMuCi.SetActive(true);
        }

        /// <summary>
        /// 放置成功
        /// </summary>
        public void OnPutSuccess()
        {
            // Returns the hint to NieZi and stops dragging while the tool flies back. _isCatch
            // stays true until that 0.5 s tween ends, so the tool can't pick up a piece on the
            // way. The piece is renamed "Got" plus the count, so the name no longer contains "木屑"
            // and the Head ray can't pick it up again.
            CureCutManager.Ins._currentState = CureState.Niezi;
            _catchCount += 1;
            _isCanDrag = false;
            Debug.Log("放置盘内成功");
            FlowerUtility.SetLayer(_targetCatch.gameObject, 0, true, true);
            _targetCatch.position = muEndPont[_catchCount - 1].position;
            _targetCatch.parent = _panziTrans;
            _targetCatch.name = "Got" + _catchCount;
            ShowMuCi.SetActive(false);
            _targetCatch.gameObject.SetActive(true);
            transform.DOMove(endPoint.position, 0.5f).OnComplete(()=> 
            {
                _isCatch = false;
                _isCanDrag = true;
            });
            // The fifth placement hands control to HidePanAndNie, which flies both tools out and
            // starts the MianHua stage.
            if(_catchCount == 5)
            {
                Debug.Log("抓到5个，退出");
                CureCutManager.Ins.HidePanAndNie();
            }
        }
    }
}
