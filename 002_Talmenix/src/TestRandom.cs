using UnityEngine;

public class TestRandom : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Logs one random point on the surface of the unit sphere.
        Debug.Log("onUnitSphere:" + Random.onUnitSphere);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
