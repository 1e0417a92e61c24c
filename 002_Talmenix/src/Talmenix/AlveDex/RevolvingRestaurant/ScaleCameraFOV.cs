/*
 * Fits the main camera to the screen shape once in Awake, then copies its pose and field of view
 * to MaskCamera so the two cameras stay aligned. Ratios within 0.1 of 16:9 or 4:3 get set values,
 * and any other ratio falls back to the 16:9 field of view.
 */
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Talmenix.Alvedex.RevolvingRestaurant
{
    public class ScaleCameraFOV : Singleton<ScaleCameraFOV>
    {
        public Camera MaskCamera;
        public float Screen4X3 = 23;
        public float Screen16X9 = 20;
        void Awake()
        {
            float width = Screen.width;
            float height = Screen.height;
            // For example, 1920x1080 gives 1.778 and FOV 20. 1024x768 gives 1.333, so FOV is 23
            // and the camera is moved. 2340x1080 gives about 2.17, so the else branch sets FOV 20.
            float ratio = width / height;
            //16:9的情况
            if (Mathf.Abs(ratio - 16.0f / 9.0f) < 0.1f)
            {
                Camera.main.fieldOfView = 20;
            }
            //4:3的情况
            else if (Mathf.Abs(ratio - 4.0f / 3.0f) < 0.1f)
            {
                Camera.main.fieldOfView = 23;
                Camera.main.transform.position = new Vector3(1.83f, 6.06f, -7.49f);
                Camera.main.transform.localEulerAngles = new Vector3(38.5f, 0, 0);
            }
            //20
            else
            {
                Camera.main.fieldOfView = 20;
            }
            // This copy happens after the main camera is set, so MaskCamera must already be
            // assigned when Awake runs.
            MaskCamera.transform.position = Camera.main.transform.position;
            MaskCamera.transform.eulerAngles = Camera.main.transform.eulerAngles;
            MaskCamera.fieldOfView = Camera.main.fieldOfView;
        }

        public float CameraFieldOfView()
        {
            return Camera.main.fieldOfView;
        }
        // Update is called once per frame
        void Update()
        {

        }
    }
}
