using UnityEngine;

public class TestTouch : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Logs the touch count every frame; it is zero when nothing touches the screen.
        Debug.Log("TouchCount"+Input.touchCount);

    }
}
