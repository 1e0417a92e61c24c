/*
 * Handles pouring water from a bottle into the pot. Init re-enables the collider and starts a
 * repeating shake as a hint. Dragging the bottle within 0.13 units of the target snaps it beside
 * the target, tilts it, and starts the water effect and the pot. Update then raises the pot's
 * water and lowers the bottle's water while the pour lasts. After just over 3 s MoveBack returns
 * the bottle and changes the step to 添加辅料.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class DragWaterbottle : DragBase
    {
        public Transform TargetTran;
        public GameObject waterEffect;
        GameObject waterPlane;
        bool Canpour;

        Vector3 origiPos;

        float timer;//计时器，到一个时间后停止吧

        Material targetWaterMaterial;
        // Use this for initialization
        void Start()
        {
            timer = 0;
            origiPos = GameObject.Find("放生姜的点").transform.position;
            targetWaterMaterial = Singleton<MakegingerteaControl>.Instance.waterPot.GetComponent<MeshRenderer>().materials[0];
            waterPlane = transform.Find("水").gameObject;

        }

        public void Init()
        {
            GetComponent<BoxCollider>().enabled = true;
            InvokeRepeating("TipPour", 3, 5);
        }

        // Update is called once per frame
        void Update()
        {
            if (Canpour)
            {
                timer += Time.deltaTime;

                // Both lerps span 6 s, but pouring stops after 3 s, so they end halfway: _high at
                // 0.1 and the bottle's water plane at 0.0595.
                targetWaterMaterial.SetFloat("_high", Mathf.Lerp(0, 0.2f, timer / 6f));
                waterPlane.transform.localPosition = new Vector3(0, Mathf.Lerp(0.071f, 0.048f, timer / 6f), 0);
            }
            // timer grows only while pouring, and MoveBack resets it to 0, so this check fires
            // once per pour.
            if (timer > 3f)
            {
                Canpour = false;
                MoveBack();
            }
        }

        protected override void PointerDownHandle(PointerEventData eventData)
        {
            if (Canpour)
                return;

            base.PointerDownHandle(eventData);
            transform.localScale = Vector3.one * 1.1f;
            gameObject.SetLayer(21);//contol ui interaction can't be interuppted by event system
            StopTip();
        }
        protected override void PointerUpHandle(PointerEventData eventData)
        {
            base.PointerUpHandle(eventData);

            if (!Canpour)
                MoveBack();
        }
        protected override void DragBaseHandle(PointerEventData eventData)
        {
            if (Canpour)
                return;

            base.DragBaseHandle(eventData);
            Debug.Log(Vector3.Distance(transform.position, TargetTran.position));
            if (Vector3.Distance(transform.position, TargetTran.position) < .13f && !Canpour)
            {
                // The bottle is snapped 0.12 units to the right of the target at the same height
                // and depth, so each pour starts from the same place.
                transform.position = new Vector3(TargetTran.position.x + 0.12f, TargetTran.position.y, TargetTran.position.z);

                Canpour = true;
                CompletePour = true;
                // Unlike the dish, running tweens are stopped where they are rather than
                // completed.
                transform.DOKill();
                transform.DOLocalRotate(new Vector3(0, 0, -60f), 0.5f)
                    .OnComplete(() =>
                    {
                        gameObject.SetLayer(LayerMask.NameToLayer("Default"));
                        waterEffect.SetActive(true);
                        Singleton<MakegingerteaControl>.Instance.waterPot.SetActive(true);

                    });
            }
        }

        void TipPour()
        {
            transform.DOShakeRotation(0.5f, 20f, 10, 90, true);
        }

        void StopTip()
        {
            transform.DOKill();
            CancelInvoke();
        }

        void MoveBack()
        {
            // Only a finished pour (timer above 3) hides the water and schedules the step change
            // after 0.5 s; a plain release skips this because timer is still 0.
            if (timer > 3)
            {
                waterPlane.SetActive(false);
                waterEffect.SetActive(false);
                this.InvokeWaitForSeconds(()=> { Singleton<MakegingerteaControl>.Instance.ChangeGamestate(CookingStep.添加辅料); }, 0.5f);
            }

            // The bottle stays on layer 21 while it returns and goes back to Default when the move
            // completes.
            gameObject.SetLayer(21);

            transform.localScale = Vector3.one;
            transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f);
            transform.DOMove(origiPos, 0.3f)
            .OnComplete(() =>
            {
                gameObject.SetLayer(LayerMask.NameToLayer("Default"));
            });

            // Resetting timer here stops Update from calling MoveBack again on the next frame.
            timer = 0;
        }
    }
}
