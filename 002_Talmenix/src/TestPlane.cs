using UnityEngine;

/// <summary>
/// Only Start has a body, and it allocates a local Plane array.
/// </summary>
public class TestPlane : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Plane[] planes = new Plane[2];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
