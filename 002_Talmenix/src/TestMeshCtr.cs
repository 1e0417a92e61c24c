/*
 * Holds sample vertex, UV and triangle arrays. At start it logs each vertex, UV and triangle index
 * of the mesh on this object's MeshFilter.
 */
using UnityEngine;

public class TestMeshCtr : MonoBehaviour
{
    public GameObject obej;

    public Vector3[] newVertics = new Vector3[]
    {
            new Vector3(5,0,0),
            new Vector3(0,5,0),
            new Vector3(0,0,5),
            new Vector3(-5,0,0),
            new Vector3(0,-5,0),
            new Vector3(0,0,-5)
    };
    public Vector2[] newUV = new Vector2[]
    {
        new Vector2(0,0),
        new Vector2(0,5),
        new Vector2(5,5),
    };
    /// <summary>
    /// These initial values give six vertices but only three UVs and one triangle.
    /// </summary>
    public int[] newTriangles = new int[] { 0, 1, 2 };

    // Use this for initialization
    void Start()
    {
        // Start overwrites all three arrays whatever the inspector held, giving each of the six
        // vertices its own UV.
        newVertics = new Vector3[]
    {
            new Vector3(5,0,0),
            new Vector3(0,5,0),
            new Vector3(0,0,5),
            new Vector3(-5,0,0),
            new Vector3(0,-5,0),
            new Vector3(0,0,-5)
    };

        newUV = new Vector2[]
        {
        new Vector2(0,0),
        new Vector2(0,5),
        new Vector2(5,5),
        new Vector2(0,0),
        new Vector2(0,5),
        new Vector2(5,5),
        };

        // Every three indices form one triangle, so this describes two: the positive-axis points 0
        // to 2 and the negative-axis points 3 to 5.
        newTriangles = new int[] { 0, 1, 2,3,4,5 };
        // The object must carry a MeshFilter, or these loops throw.
        for (int i=0;i<GetComponent<MeshFilter>().mesh.vertices.Length;i++)
        {
            Debug.Log("vertices_" + i + ":" + GetComponent<MeshFilter>().mesh.vertices[i]);
        }
        for (int i = 0; i < GetComponent<MeshFilter>().mesh.uv.Length; i++)
        {
            Debug.Log("uv___" + i + ":" + GetComponent<MeshFilter>().mesh.uv[i]);
        }

        for (int i = 0; i < GetComponent<MeshFilter>().mesh.triangles.Length; i++)
        {
            Debug.Log("triangles___" + i + ":" + GetComponent<MeshFilter>().mesh.triangles[i]);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
