/*
 * Split-screen view that shows two cameras side by side on a UI canvas. Callers fetch a camera
 * transform for each side. The second fetch activates both cameras and the canvas and lays out the
 * two raw images, and Hide later deactivates them.
 */
using Talmenix.Alvedex.HappyStreet;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet
{
    public class DoubleCameraManage : Singleton<DoubleCameraManage>
    {
        public Camera LeftCamera;
        public Camera RightCamera;
        public RawImage LeftRawImage;
        public RawImage RightRawImage;

        public RectTransform UiCanvasRectTransform;
        /// <summary>
        /// Counts transform fetches from either side; Show runs only on the call that makes it
        /// exactly 2.
        /// </summary>
        private int setNum = 0; //记录放置的个数

        void Start()
        {
        }

        public Transform GetRightCameraTrans()
        {
            setNum++;
            if (setNum == 2)
            {
                Show();
            }
            return RightCamera.transform;
        }

        public Transform GetLeftCameraTrans()
        {
            setNum++;
            if (setNum == 2)
            {
                Show();
            }
            return LeftCamera.transform;
        }

        public void Show()
        {
            LeftCamera.gameObject.SetActive(true);
            RightCamera.gameObject.SetActive(true);
            UiCanvasRectTransform.gameObject.SetActive(true);

            // Each image takes half the canvas width, centred at a quarter and at three quarters
            // across: a width of 1920 gives two images 960 wide at x 480 and x 1440.
            float Width = UiCanvasRectTransform.sizeDelta.x;
            RectTransform LeftRectTransform = LeftRawImage.GetComponent<RectTransform>();
            LeftRectTransform.SetWidth(Width / 2);
            LeftRectTransform.anchoredPosition = new Vector2(Width / 4, 0);
            RectTransform RightRectTransform = RightRawImage.GetComponent<RectTransform>();
            RightRectTransform.SetWidth(Width / 2);
            RightRectTransform.anchoredPosition = new Vector2(Width * 3 / 4, 0);
        }

        public void Hide()
        {
            StartCoroutine(hide());
        }

        private IEnumerator hide()
        {
            // Waits for the end of the frame, then deactivates only if the canvas is still active.
            yield return new WaitForEndOfFrame();
            if (UiCanvasRectTransform.gameObject.activeSelf)
            {
                LeftCamera.gameObject.SetActive(false);
                RightCamera.gameObject.SetActive(false);
                UiCanvasRectTransform.gameObject.SetActive(false);
            }
        }
    }
}
