/*
 * The public Split applies each plane to every current piece, so n planes give up to 2^n pieces.
 * Each piece is an Instantiate copy, so it carries its own ShatterTool and takes the next plane
 * itself. The private Split destroys the object it runs on.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cuts its object's mesh along planes given in world space. Each piece is a copy of the object holding its part of
/// the mesh, and the object itself goes.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class ShatterTool : MonoBehaviour
{
    [Header("是否填充切面")]
    public bool fillCut = true;
    public UvMapper uvMapper;

    public GameObject[] Split(Plane[] planes)
    {
        var pieces = new List<GameObject> { gameObject };
        foreach (var plane in planes)
        {
            var next = new List<GameObject>();
            foreach (var piece in pieces)
                next.AddRange(piece.GetComponent<ShatterTool>().Split(plane));
            pieces = next;
        }
        return pieces.ToArray();
    }

    private GameObject[] Split(Plane plane)
    {
        IHull hull = new FastHull(GetComponent<MeshFilter>().mesh);
        // A world plane keeps dot(normal, p) + distance = 0, so -normal * distance is its point
        // nearest the world origin. Both the point and the normal are moved into the mesh's local
        // space.
        Vector3 point = transform.InverseTransformPoint(-plane.normal * plane.distance);
        Vector3 normal = transform.InverseTransformDirection(plane.normal);
        IHull resultA, resultB;
        hull.Split(point, normal, fillCut, uvMapper, out resultA, out resultB);
        var pieces = new List<GameObject>();
        foreach (var half in new[] { resultA, resultB })
        {
            if (half.IsEmpty)
                continue;
            // Copies keep the parent and the local pose, so the half meshes, already in that local
            // space, sit exactly where the whole was.
            GameObject piece = Instantiate(gameObject, transform.parent);
            piece.name = gameObject.name;
            piece.transform.localPosition = transform.localPosition;
            piece.transform.localRotation = transform.localRotation;
            piece.transform.localScale = transform.localScale;
            piece.GetComponent<MeshFilter>().mesh = half.GetMesh();
            pieces.Add(piece);
        }
        // The original is destroyed even when one half is empty, so a plane that misses replaces
        // the piece with a single copy.
        Destroy(gameObject);
        return pieces.ToArray();
    }
}
