using UnityEngine;

/// <summary>
/// An empty component: neither Start nor Update has a body.
/// </summary>
public class TestReflction : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
