/*
 * Draws a parabola with a LineRenderer, starting at this object and stepping z units along world Z
 * per vertex. The starting slope comes from the object's forward direction.
 */
using UnityEngine;


public class TestPaowu : MonoBehaviour
{

    public LineRenderer line;
    public int vertexCount;
    public float z = 5;
    public float a = 0.1f;
    float k = 1;
    float b = 4;




    // Use this for initialization
    void Start()
    {
        line.SetVertexCount(vertexCount);

    }
    // Update is called once per frame
    void Update()
    {
        // The exact-zero check avoids dividing by zero, and in that case the line is drawn
        // straight along Z.
        if (transform.forward.z == 0)
        {
            for (int i = 0; i < vertexCount; ++i)
            {
                line.SetPosition(i, new Vector3(transform.position.x, transform.position.y, transform.position.z + i * z));
            }
        }
        else
        {
            k = transform.forward.y / transform.forward.z;
            b = k;

            for (int i = 0; i < vertexCount; ++i)
            {
                line.SetPosition(i, GetPosition(i * z));
            }
        }
    }
    Vector3 GetPosition(float z)
    {
        // For a = 0.1 and forward (0, 0.6, 0.8), b is 0.75, so at distance 10 the height is
        // 0.1*100 + 0.75*10 = 17.5.
        float y = a * z * z + b * z;
        return new Vector3(transform.position.x, transform.position.y + y, transform.position.z + z);
    }
}
