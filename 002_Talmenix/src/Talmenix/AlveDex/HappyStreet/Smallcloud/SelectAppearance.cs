/*
 * Lets a candidate appearance be pressed and dragged in UI-camera space while
 * PuzzleControl._canDrag is set. On release, it tests whether the candidate sits over DMWtranfrom.
 * A drop within 3 units turns dragging off. The object with the correct name then hides and calls
 * ShowDMWappearance; any other snaps onto the target, wobbles and flies home. A farther drop flies
 * straight home. BackMove's completion turns dragging back on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class SelectAppearance : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public Camera _maincamera;
        public Camera _uicamera;

        private bool _isDrag;
        private GameObject CurrentDragObj;
        private Vector3 origiPos;

        private void Start()
        {

            // The start position is the home that BackMove returns to.
            origiPos = transform.position;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!PuzzleControl.Instance._canDrag)
                return;
            transform.position = _uicamera.ScreenToWorldPoint(eventData.position);
            // The candidate jumps to the touch point and grows to 1.2 times its size while held.
            transform.localScale = Vector3.one *1.2f;
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000002");
        }

        

        public void OnPointerUp(PointerEventData eventData)
        {
            IsMatchAppearance(transform.position);
            
        }

        private void BackMove()
        {
            transform.localScale = Vector3.one;
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000008");
            transform.DOMove(origiPos, 0.5f).OnComplete(() => { PuzzleControl.Instance._canDrag = true; });
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!PuzzleControl.Instance._canDrag)
                return;
            transform.position = _uicamera.ScreenToWorldPoint(eventData.position);
        }

        private void IsMatchAppearance(Vector3 screenpos)
        {
            // Maps the candidate from UI-camera world space through screen space into main-camera
            // world space, so it can be compared with the target; only x and y count.
            Vector3 pos = _maincamera.ScreenToWorldPoint(_uicamera.WorldToScreenPoint(screenpos));
            Vector2 pos1 = new Vector2(PuzzleControl.Instance.DMWtranfrom.position.x, PuzzleControl.Instance.DMWtranfrom.position.y);
            Vector2 pos2 = new Vector2(pos.x, pos.y);
            if (Vector2.Distance(pos1,pos2)<3)
            {
                PuzzleControl.Instance._canDrag = false;
                // Correctness is decided by the GameObject's name.
                if (gameObject.name.Equals("大魔王正确"))
                {
                    gameObject.SetActive(false);
                    PuzzleControl.Instance.ShowDMWappearance();
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1002004");
                }
                else
                {
                    transform.position = _uicamera.ScreenToWorldPoint(_maincamera.WorldToScreenPoint(PuzzleControl.Instance.DMWtranfrom.position));
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003012");
                    // Two loops of a 0.4-second punch take about 0.8 seconds before BackMove.
                    transform.DOPunchRotation(new Vector3(0, 0, 25), 0.4f, 10).SetLoops(2).OnComplete(() => {
                        BackMove();
                    });
               
                }
            }
            else
            {
                BackMove();
            }
        }
    }
}
