/*
 * Adds puzzle-piece behaviour on top of DragBase's movement. Pressing a piece stops shakes and
 * tips, tweens it to unit scale, and starts a 3-second timer that shows PhnomPenhEffect. A drop
 * within 2.8 units of the piece's starting pose snaps it there and reports the match to
 * PuzzleControl. Any other drop sends it back to originTram, its tray slot set by MoveToUI or
 * ResetPosition. Presses, misses and matches all read or reset PuzzleControl's shared _errorCount.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class DragShadowPiece : DragBase
    {
        public Transform originTram { get; set; }

        public GameObject PhnomPenhEffect;

        private GameObject dragObject;
        private Vector3 rightPos;
        private Vector3 rightAnglr;

        private bool _isTime;
        private float _time;

        private bool isclick;

        private BoxCollider _boxCollider;
        private GameObject pieceEffect;

        public void ResetPosition(Transform _showTra)
        {
            transform.position = _showTra.position;
            transform.eulerAngles = _showTra.eulerAngles;
            transform.gameObject.SetActive(true);
            // Scale starts at zero so the 0.5-second tween grows the piece into the slot's scale.
            transform.localScale = Vector3.zero;
            transform.DOScale(_showTra.localScale, 0.5f);
            originTram = _showTra;
        }

        private void Start()
        {
            // The pose at Start is the correct placement that EndDragBaseHandle snaps back to.
            rightPos = transform.position;
            rightAnglr = transform.eulerAngles;

            _boxCollider = GetComponent<BoxCollider>();
            // The collider stays off until MoveToUI's tween finishes, so a piece can't be grabbed
            // mid-flight.
            _boxCollider.enabled = false;
            pieceEffect = transform.Find("碎片的反馈特效").gameObject;

        }

        private void Update()
        {
            if (_isTime)
            {
                _time += Time.deltaTime;
                // Holding a piece for over 3 seconds shows the hint once; clearing _isTime stops
                // it from repeating during the same press.
                if (_time > 3)
                {
                    _isTime = false;
                    DisplayPhnomPenh();
                }
            }
        }

        protected override void PointerDownHandle(PointerEventData eventData)
        {
            base.PointerDownHandle(eventData);
            // isclick skips this setup until BackPosition clears it.
            if (isclick)
            {
                return;
            }
            PuzzleControl.Instance.TipPlaganme(false);
            CancelShack();
            isclick = true;
            transform.DOScale(Vector3.one, 0.2f);
            transform.DOLocalRotate(Vector3.zero, 0.3f);
            _isTime = true;
            // Two counted misses make the hint appear at once on the next press, then the count
            // restarts at zero.
            if (PuzzleControl.Instance._errorCount == 2)
            {
                DisplayPhnomPenh();
                PuzzleControl.Instance._errorCount = 0;
            }
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000002"); 
        }

        protected override void DragBaseHandle(PointerEventData eventData)
        {
            base.DragBaseHandle(eventData);
        }

        protected override void PointerUpHandle(PointerEventData eventData)
        {
            base.PointerUpHandle(eventData);
            transform.DOKill();
            _isTime = false;
            _time = 0;
            BackPosition();
            PuzzleControl.Instance.TipPlaganme(true);
            PhnomPenhEffect.SetActive(false);
        }

        protected override void EndDragBaseHandle(PointerEventData eventData)
        {
            base.EndDragBaseHandle(eventData);
            transform.DOKill();
            _isTime = false;
            _time = 0;

            Vector3 pos1 = new Vector3(transform.position.x, transform.position.y,transform.position.z);
            Vector3 pos2 = new Vector3(rightPos.x, rightPos.y, rightPos.z);
            Debug.Log(Vector3.Distance(pos1, pos2));
            // The snap radius is 2.8 world units between the drop point and the correct position.
            if (Vector3.Distance(pos1,pos2)<= 2.8f)
            {
                var sequence = DOTween.Sequence();
                sequence.Append(transform.DORotate(rightAnglr, 0.05f));
                sequence.Join(transform.DOMove(rightPos, 0.05f));
                // Rotate and move take 0.05 seconds, the joined scale takes 0.1 and the appended
                // scale another 0.1, so showEffect runs after about 0.2 seconds.
                sequence.Join(transform.DOScale(Vector3.one, 0.1f)).Append(transform.DOScale(Vector3.one, 0.1f));
                sequence.OnComplete(() =>
                {
                    showEffect();
                });
                PuzzleControl.Instance._errorCount = 0;
                PuzzleControl.Instance.UpdateShowPiece(originTram,transform);
                // Turning off the collider means a placed piece can't be dragged again.
                _boxCollider.enabled = false;
            }
            else
            {
                // The count stops at 2, the value PointerDownHandle checks.
                if (PuzzleControl.Instance._errorCount < 2)
                    PuzzleControl.Instance._errorCount++;
                BackPosition();
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000008");
            }
        }

        public void MoveToUI(Transform piecesTran,bool isHide)
        {
            originTram = piecesTran;
            transform.DOMove(piecesTran.position, 1).OnComplete(()=> {
                _boxCollider.enabled = true;
            });
            if (isHide)
            {
                // Hidden pieces travel for half of the 1-second move and then deactivate; they
                // wait in PuzzleControl's queue until UpdateShowPiece brings them back.
                this.InvokeWaitForSeconds(0.5f,()=> {
                    this.gameObject.SetActive(false);
                }); 
            }
            transform.rotation = piecesTran.rotation;
            transform.localScale = piecesTran.localScale;
            gameObject.SetLayer(21);
        }

        public void TipShackPlay()
        {
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000007_1");
            // Four loops of a 0.5-second shake give about 2 seconds of wobble around Y.
            transform.DOShakeRotation(0.5f, new Vector3(0, 45, 0), 10).SetLoops(4);
            DisplayPhnomPenh();
        }

        private void CancelShack()
        {
            // DOKill also stops any scale, move or rotate tween on this transform, not only the
            // shake.
            transform.DOKill();
            PhnomPenhEffect.SetActive(false);
        }

        private void showEffect()
        {
            pieceEffect.SetActive(true);
            
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1002002"); 
            this.InvokeWaitForSeconds(0.5f,() =>
            {
                gameObject.SetLayer(0);
            });
        }

        private void DisplayPhnomPenh()
        {
            Debug.Log("显示金边");
            PhnomPenhEffect.SetActive(true);
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000007_2");
            // The effect hides itself 3.5 seconds after each showing.
            this.InvokeWaitForSeconds(3.5f, () =>
            {
                PhnomPenhEffect.SetActive(false);
            });
        }

        private void BackPosition()
        {
            // Clearing isclick lets the next press run the full PointerDownHandle setup again.
            isclick = false;
            transform.DOMove(originTram.position, 0.5f);
            transform.DORotate(originTram.eulerAngles, 0.2f);
            transform.DOScale(originTram.localScale, 0.2f);
        }
    }
}
