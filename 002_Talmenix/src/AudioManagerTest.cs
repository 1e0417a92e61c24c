using UnityEngine;
using UnityEngine.EventSystems;

public class AudioManagerTest : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // GetMouseButtonDown(0) is true only in the frame the left button goes down.
	    if (Input.GetMouseButtonDown(0))
        {
        }
	}
}
