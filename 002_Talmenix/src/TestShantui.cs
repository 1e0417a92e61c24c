/*
 * Test harness with two IMGUI buttons: one zeroes cpy's scale at once, the other toggles a
 * five-second shrink and restarts its timer.
 */
using UnityEngine;

public class TestShantui : MonoBehaviour
{

    public GameObject cpy;

    bool isLerp = false;

    float time = 0;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isLerp)
        {
            time += Time.deltaTime;

            // Lerp clamps its t, so time 2.5 gives half scale and after 5 seconds the scale stays
            // zero.
            cpy.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, time/5);
            
        }
    }

    private void OnGUI()
    {
        if(GUI.Button(new Rect(0,0,200,200),"点击看看"))
        {
            cpy.transform.localScale = Vector3.zero;
        }

        if (GUI.Button(new Rect(300, 400, 200, 200), "点击看看-chazhi"+time.ToString()))
        {
            isLerp = !isLerp;
            time = 0;
        }
    }

}
