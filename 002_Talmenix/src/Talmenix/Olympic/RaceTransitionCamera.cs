/*
 * Starts this camera at originCamera's pose and field of view; StartTransition then tweens field
 * of view and rotation to targetCamera's over transitionTime while Update pulls the position
 * along. When the rotation ends, targetCamera is enabled and this object turned off.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Talmenix.Framework.Extension;
namespace Talmenix.Olympic
{
    public class RaceTransitionCamera : MonoBehaviour
    {
        public Camera originCamera;
        public Camera targetCamera;
        public float transitionTime;

        private Camera cam;
        private Tween tween;

        public event Action Finish;

        void Awake()
        {
            cam = GetComponent<Camera>();
        }

        void Start()
        {
            transform.position = originCamera.transform.position;
            transform.rotation = originCamera.transform.rotation;
            cam.fieldOfView = originCamera.fieldOfView;
        }

        public void StartTransition()
        {
            cam.DOFieldOfView(targetCamera.fieldOfView, transitionTime);
            tween = cam.transform.DORotateQuaternion(targetCamera.transform.rotation, transitionTime);
            tween.OnComplete(() => {
                targetCamera.enabled = true;
                this.gameObject.SetActive(false);
            });
        }

        void Update()
        {
            
            if (tween != null)
            {
                // Lerping from the current position by the elapsed fraction closes that share of
                // the remaining gap each frame and lands exactly on the target at 1.
                transform.position = Vector3.Lerp(transform.position, targetCamera.transform.position, tween.ElapsedPercentage());
            }

        }
    }
}
