/*
 * Runs a video-call panel. On start it looks up three children: the RawImage "视频", the mask "视频遮罩"
 * and the button "视频按钮". It also prepares a WebCamTexture for a front-facing camera, if one
 * exists. The button, or a click on "视频" while the main status is telephoning, switches between
 * the live feed with the mask hidden and a paused feed behind the mask. Update turns the image to
 * match the landscape orientation, and the camera is stopped on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VideoCalling : MonoBehaviour, IPointerClickHandler {
    WebCamTexture webcamTexture;

    RawImage cameraUITexture;

    GameObject cameraMask;

    // Use this for initialization
    void Start () {
        cameraUITexture = transform.Find("视频").GetComponent<RawImage>();
        cameraMask = transform.Find("视频遮罩").gameObject;

        transform.Find("视频按钮").GetComponent<Button>().onClick.AddListener(() => ToggleCamera());

        string deviceName = null;
        // When several devices are front-facing, the last one listed wins. With none,
        // webcamTexture stays null and the toggle, Pause and Update skip all camera work.
        foreach (WebCamDevice device in WebCamTexture.devices) {
            if (device.isFrontFacing) {
                deviceName = device.name;
            }
        }
        if(deviceName == null) {
            return;
        }
        webcamTexture = new WebCamTexture();
        webcamTexture.deviceName = deviceName;

    }

    // Update is called once per frame
    void Update () {
        if (DataPrefs.pauseStatus) return;
        if(webcamTexture == null) {
            return;
        }

        // Starts from this object's own rotation and overrides z only for the two landscape
        // orientations. Any other orientation keeps the copied angle.
        Vector3 angles = transform.localEulerAngles;
        if(Screen.orientation == ScreenOrientation.LandscapeLeft) {
            angles.z = 0;
        }
        if (Screen.orientation == ScreenOrientation.LandscapeRight) {
            angles.z = 180;
        }

        cameraUITexture.transform.localEulerAngles = angles;
    }

    void ToggleCamera() {
        if(webcamTexture != null) {
            // A null texture on the image marks the feed as off, so it doubles as the toggle
            // state.
            if (cameraUITexture.texture == null) {
                webcamTexture.Play();
                cameraUITexture.texture = webcamTexture;
                cameraMask.SetActive(false);
            } else {
                webcamTexture.Pause();
                cameraUITexture.texture = null;
                cameraMask.SetActive(true);
            }
         
        }
    }

    public void Pause() {
        if (webcamTexture != null) {          
            webcamTexture.Pause();
            cameraUITexture.texture = null;
            cameraMask.SetActive(true);
        }
    }

    void OnDestroy() {
        if(webcamTexture != null) {
            webcamTexture.Stop();
        }
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (!GenericEventHandler.IsCurrentStatusEqual(MainStatus.telephoning)) {
            return;
        }
        GameObject selectable = eventData.rawPointerPress;
        switch (selectable.name) {
            case "视频":
                ToggleCamera();
                // The click sound plays even when no camera was found and the toggle did nothing.
                SoundPlayer.Play("45点击视频开关", "音效");
                break;
        }
    }

}
