using UnityEngine;

public class TestSendMessage : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Calls RevMessage(1) on this object and its children; with no receiver, an error is
        // logged.
        BroadcastMessage("RevMessage", 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
