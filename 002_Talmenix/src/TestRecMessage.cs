using UnityEngine;

public class TestRecMessage : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Receives TestSendMessage's broadcast and logs this object's name and the value.
    /// </summary>
    public void RevMessage(int i)
    {
        Debug.Log(gameObject.name + "    " + i);
    }
}
