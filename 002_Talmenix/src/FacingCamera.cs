/*
 * Each frame, after animation, turns a neck bone about its local X axis toward the main camera's
 * horizontal direction, and puts the bone back to the local rotation it had at Start when the
 * component is disabled.
 */
using UnityEngine;

/// 始终面向摄像机且不偏离
public class FacingCamera : MonoBehaviour
{
    [SerializeField] private Transform neckTransform;

    Quaternion origionRotation;

    // Use this for initialization
    void Start()
    {
        if (neckTransform)
        {
            origionRotation = neckTransform.localRotation;
        }
    }

    void OnDisable()
    {
        if (neckTransform)
        {
            neckTransform.localRotation = origionRotation;
        }
    }


    void LateUpdate()
    {
        if (neckTransform == null) return;

        var direction = Camera.main.transform.position - neckTransform.position;
        direction.y = 0;
        // The camera offset is flattened to the horizontal plane and measured from world -Z. Angle
        // returns 0–180, and the sign follows the camera's side: an offset of (-1,0,0) gives 90,
        // flipped to -90.
        var angle = Vector3.Angle(Vector3.back, direction);
        if (direction.x < 0)
            angle *= -1;

        neckTransform.localEulerAngles = new Vector3(angle, neckTransform.localEulerAngles.y, neckTransform.localEulerAngles.z);
    }
}
