/*
 * Lets the cut ginger be dragged onto a target and dropped there. On press it moves the object to
 * layer 21; on release it restores the Default layer and tests how close the release point is to
 * the target on screen. A close release places the pieces on the plate and lets them fall as
 * physics objects, then freezes them and changes the game step to 放生姜; otherwise the ginger
 * returns to OrigiPos.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class DragGinger : DragBase
    {
        public Transform Target;

        public Vector3 OrigiPos;
        void Start()
        {

        }

        protected override void PointerDownHandle(PointerEventData eventData)
        {
            base.PointerDownHandle(eventData);

            gameObject.SetLayer(21);//contol ui interaction can't be interuppted by event system
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000002");
        }

        protected override void PointerUpHandle(PointerEventData eventData)
        {
            base.PointerUpHandle(eventData);

            gameObject.SetLayer(LayerMask.NameToLayer("Default"));//contol ui interaction can't be interuppted by event system

            var screenPos = Camera.main.WorldToScreenPoint(Target.position);
            // The drop zone is a quarter of the screen in each direction: on 1920 × 1080 a release
            // within 480 px horizontally and 270 px vertically of the target counts.
            if (Mathf.Abs(eventData.position.x - screenPos.x) < Screen.width / 4)
            {
                if (Mathf.Abs(eventData.position.y - screenPos.y) < Screen.height / 4)
                {
                    transform.GetComponent<BoxCollider>().enabled = false;
                    transform.position = GameObject.Find("盘子中心").transform.position;
                    transform.SetParent(Target);
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        // Every child must carry a Rigidbody; making it non-kinematic lets the
                        // shrunken pieces fall onto the plate.
                        transform.GetChild(i).GetComponent<Rigidbody>().isKinematic = false;
                        transform.GetChild(i).localScale = Vector3.one * 0.4f;
                    }
                    CompletePour = true;
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001004");
                    // After 1 s the pieces are frozen and this component disabled, and 1 s after
                    // that the step becomes 放生姜, 2 s after the drop in total.
                    this.InvokeWaitForSeconds(()=> {
                        this.InvokeWaitForSeconds(()=> { Singleton<MakegingerteaControl>.Instance.ChangeGamestate(CookingStep.放生姜); },1f);

                        for (int i = 0; i < transform.childCount; i++)
                        {
                            transform.GetChild(i).GetComponent<Rigidbody>().isKinematic = true;
                        }
                        enabled = false;

                    } ,1f);
                    return;
                }
            }

            transform.position = OrigiPos;
        }

        protected override void DragBaseHandle(PointerEventData eventData)
        {
            base.DragBaseHandle(eventData);
        }
    }
}
