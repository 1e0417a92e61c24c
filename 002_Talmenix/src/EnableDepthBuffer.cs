/*
 * At Start, this turns on depth texture output for the attached camera when enable is true, and
 * the OR keeps the other mode flags.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableDepthBuffer : MonoBehaviour {

    public bool enable = true;
    
	void Start () {
        Set();	
	}
    private void Set()
    {
        if (enable)
        {
            GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
        }
    }
}
