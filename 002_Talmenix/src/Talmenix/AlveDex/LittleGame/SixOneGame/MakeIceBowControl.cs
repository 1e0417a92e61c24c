/*
 * Handles dragging the bowl of ice onto the ice machine. The bowl follows the pointer at the
 * screen depth of oriPoint. On release, a ray from the pointer checks for an object named
 * _iceMachineName: a match moves the bowl to pullPint and plays the pour. Any other drop sends the
 * bowl back to its start and blocks dragging until it returns. After the pour, iceAll is left
 * behind at iceEndPoint and the bowl leaves, handing control to MakeIceBaoBingControl.StartRotate.
 * Pointer down and up pause and resume that class's scale hint.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceBowControl : SODragObjectBase
    {
        public GameObject IceAllEffect;
        public Transform oriPoint;
        public Transform pullPint;
        public Transform outPoint;
        public Transform iceEndPoint;
        private Vector3 _originalPosition;
        private float _oriScreenZ;
        private bool _isDraging;
        private bool _isCanDrag = true;
        public Transform iceAll;
        private string _iceMachineName = "碎冰机";
        private float _toPullPointTime = 0.3f;
        private Vector3 _endRotate = new Vector3(0, 0, 108);
        private float _rotateTime = 0.3f;
        private float _iceFallTime = 0.5f;
        private float _outTime = 0.2f;

        protected override void Start()
        {
            base.Start();

            _originalPosition = oriPoint.position;
            // Depth is taken from oriPoint once, so dragging always happens on the plane through
            // the start point.
            _oriScreenZ = SOMonoSingleton<MakeIceCameraManager>.Ins.MainCaemra.WorldToScreenPoint(_originalPosition).z;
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
                Vector3 eventPos = new Vector3(eventData.position.x, eventData.position.y, _oriScreenZ);
                Vector3 targetPos = SOMonoSingleton<MakeIceCameraManager>.Ins.MainCaemra.ScreenToWorldPoint(eventPos);
                transform.position = targetPos;
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);

            if (_isDraging)
            {
                _isDraging = false;
                // The ray uses the release pointer position, so the drop target is what lies under
                // the finger, not under the bowl.
                Ray ray = SOMonoSingleton<MakeIceCameraManager>.Ins.MainCaemra.ScreenPointToRay((Vector3)eventData.position);
                RaycastHit[] hitObjs = Physics.RaycastAll(ray);

                if (hitObjs.Length == 0)
                {
                    // Dragging stays blocked until the 0.5-second return tween finishes; the
                    // completion also sets the bowl's layer to 0.
                    _isCanDrag = false;
                    transform.DOMove(_originalPosition, 0.5f).OnComplete(() =>
                    {
                        gameObject.layer = 0;
                        _isCanDrag = true;
                    });
                }
                else
                {
                    foreach (var item in hitObjs)
                    {
                        // Requires an exact name match, unlike the substring match in the cut
                        // minigame.
                        if (item.transform.name == _iceMachineName)
                        {
                            Debug.Log("放置成功");
                            transform.DOMove(pullPint.position, _toPullPointTime).OnComplete(() =>
                            {
                                Debug.Log("播放倒入动画");
                                StartPullIce();
                            });
                            break;
                        }
                        else if (item.collider == hitObjs[hitObjs.Length - 1].collider)
                        {
                            // Only the last hit, with no match before it, sends the bowl back.
                            _isCanDrag = false;
                            transform.DOMove(_originalPosition, 0.5f).OnComplete(() =>
                            {
                                gameObject.layer = 0;
                                _isCanDrag = true;
                            });
                        }
                    }
                }
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            SOMonoSingleton<MakeIceBaoBingControl>.Ins.ResetTip_TRUE();
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            SOMonoSingleton<MakeIceBaoBingControl>.Ins.ResetTip_FALSE();
        }


        /// <summary>
        /// Each step starts in the completion of the previous tween: tilt the bowl 108 degrees
        /// about Z, drop and straighten the ice, move the bowl out, then start the crank phase.
        /// </summary>
        public void StartPullIce()
        {
            IceAllEffect.GetComponent<ParticleSystem>().Stop();

            transform.DORotate(_endRotate, _rotateTime).OnComplete(() =>
            {
                iceAll.DORotate(Vector3.zero, _iceFallTime);

                iceAll.DOMove(iceEndPoint.position, _iceFallTime).OnComplete(() =>
           {
               // Reparenting to the bowl's parent keeps the ice in place when the bowl moves out
               // to outPoint.
               iceAll.SetParent(transform.parent);
               iceAll.SetChildrenLayer(0);
               transform.DOMove(outPoint.position, _outTime).OnComplete(() =>
               {
                   MakeIceBaoBingControl.Ins.StartRotate();
               });

           });

            });


        }

    }
}
