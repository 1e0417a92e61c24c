using UnityEngine;

/// <summary>
/// Attach this script to a camera that has "Fixed Size" orthographic mode on.
/// The camera's viewport rectangle will be adjusted to fit the transforms of two objects
/// as seen by another source camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			var p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			var p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen y grows upward, so bottomRight gives the bottom edge. On a 1000x500 screen,
			// p0 (100,400) and p1 (600,100) give x 0.1, y 0.2, width 0.5, height 0.6.
			var r = new Rect(p0.x / Screen.width, p1.y / Screen.height, (p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);
			// Scaling the size by the viewport height keeps objects at the on-screen scale
			// fullSize gives at full screen height.
			var s = fullSize * r.height;

			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != s) mCam.orthographicSize = s;
		}
	}
}
