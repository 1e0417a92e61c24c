/*
 * Handles pouring the ginger from a dish into the pot. Init re-enables the collider and starts a
 * repeating shake with a sound as a hint, and the first press stops it. While dragging, coming
 * within 0.15 units of the target and on its right side tips the dish, hands the ginger child to
 * the target and sets canPour. The release then sends the dish back to its start point and changes
 * the step to 添加辅料.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class DragTobowl : DragBase
    {
        public Transform TargetTran;

        bool canPour;

        Vector3 origiPos;

        Transform ginner;
        // Use this for initialization
        void Start()
        {
            // The return position is taken from the scene object named 放生姜的点, not from where the
            // dish starts.
            origiPos = GameObject.Find("放生姜的点").transform.position;
            ginner = transform.Find("生姜");
        }

        public void Init()
        {
            GetComponent<BoxCollider>().enabled = true;
            transform.Find("collider").gameObject.SetActive(false);
            // The hint shake first runs after 3 s and then every 5 s until StopTip cancels it.
            InvokeRepeating("TipPour", 3, 5);
        }

        protected override void PointerDownHandle(PointerEventData eventData)
        {
            // Once pouring has started, new presses and drags are ignored until MoveBack clears
            // canPour.
            if (canPour)
                return;

            base.PointerDownHandle(eventData);
            StopTip();
            transform.localScale = Vector3.one;
            gameObject.SetLayer(21);//contol ui interaction can't be interuppted by event system
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000002");
        }
        protected override void PointerUpHandle(PointerEventData eventData)
        {

            if (canPour)
            {
                // After a pour the dish waits 1 s before returning, and the step change follows at
                // 2 s.
                Invoke("MoveBack", 1f);
                this.InvokeWaitForSeconds(()=> { Singleton<MakegingerteaControl>.Instance.ChangeGamestate(CookingStep.添加辅料); },2f);
            }
            else
            {
                MoveBack();
            }


        }
        protected override void DragBaseHandle(PointerEventData eventData)
        {
            if (canPour)
                return;
            Debug.Log(Vector3.Distance(transform.position, TargetTran.position));
            // The pour needs both closeness (under 0.15 world units) and the dish being to the
            // right of the target in world X.
            if (Vector3.Distance(transform.position, TargetTran.position) < .15f)
            {
                if (transform.position.x > TargetTran.position.x && !canPour)
                {
                    canPour = true;
                    CompletePour = true;
                    // Passing true completes running tweens, such as the hint shake, instead of
                    // stopping them midway, before the tilt starts.
                    transform.DOKill(true);
                    transform.GetComponent<BoxCollider>().enabled = false;
                    transform.DOLocalRotate(new Vector3(0, 0, -60f), 0.5f)
                        .OnComplete(() =>
                        {
                            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001006");
                            gameObject.SetLayer(LayerMask.NameToLayer("Default"));
                            // Only after the tilt finishes does the ginger leave the dish,
                            // becoming a child of the target at half scale.
                            ginner.SetParent(TargetTran);

                            for (int i = 0; i < ginner.childCount; i++)
                            {
                                ginner.GetChild(i).transform.localScale = Vector3.one * 0.5f;
                            }
                            Singleton<MakegingerteaControl>.Instance.GingerTram(false);
                        });
                }

            }
        }
        void TipPour()
        {
            transform.DOShakeRotation(0.5f, 20f, 10, 90, true);
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001003");
        }

        void StopTip()
        {
            transform.DOKill();
            CancelInvoke();
        }

        /// <summary>
        /// Clears canPour, shrinks the dish to 0.9, untilts it and moves it back over 0.3 s,
        /// restoring the Default layer when the move ends.
        /// </summary>
        void MoveBack()
        {
            canPour = false;
            transform.localScale = Vector3.one * 0.9f;
            transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f);
            transform.DOMove(origiPos, 0.3f)
            .OnComplete(() =>
            {
                gameObject.SetLayer(LayerMask.NameToLayer("Default"));
            });


        }
    }
}
