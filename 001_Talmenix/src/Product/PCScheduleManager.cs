/*
 * A singleton that builds the portrait or landscape window from Resources under itself and links
 * it to the entrance box. The object is shown only while the native side says the chest is needed.
 * That check runs in Init and again each time the parent center closes. Clicking the entrance
 * opens the window, and closing the window resets the entrance.
 */
using Talmenix.Uno;
using UnityEngine;
using DraveTia;

namespace Talmenix.Product
{
    public class PCScheduleManager : MonoSingleton<PCScheduleManager>
    {
        [HideInInspector]
        public PCScheduleWindow window;
        public PCScheduleEntrance entrance;

        protected override void OnAwake()
        {
            string path = "PCSchedule/window_";
            if(LazyEasyAccess<BasicEntry>.Ins.IsPortrait())
                path += "vertical";
            else
                path += "horizontal";

            var prefab = Resources.Load<GameObject>(path);
            var go = Instantiate<GameObject>(prefab);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position.
            go.transform.SetParent(transform,false);
            window = go.GetComponent<PCScheduleWindow>();
            // entrance must already be assigned in the inspector, since this runs in OnAwake.
            window.boxButtonTransform = entrance.transform;
        }

        public void Init(ParentCenter pc)
        {
            pc.OnClose += OnParentCenterClose;
            // Calling the handler directly applies the visibility rule once at start, without
            // waiting for a close.
            OnParentCenterClose(null,null);
        }

        void OnParentCenterClose(object o, System.EventArgs e)
        {
            gameObject.SetActive(PCScheduleNative.NeedShowTeasureChest());
        }

        void Start()
        {
            entrance.OnOpenClick += EntranceOnOpenClick;

            window.OnCloseComplete += (o, e)=>
            {
                entrance.ResetState();
            };

            // The plan opens by itself once a day, and while coins wait to be settled.
            if (PCScheduleNative.NeedsToOpen())
                window.Open(true);
        }

        void EntranceOnOpenClick(object o, System.EventArgs e)
        {
            window.Open(true);
        }

        protected override void OnDestroying()
        {
            if(LazyEasyAccess<WelcomeSceneEntry>.Ins.ParentCenterExists())
                LazyEasyAccess<WelcomeSceneEntry>.Ins.ParentCenter().OnClose -= OnParentCenterClose;
        }
    }
}
