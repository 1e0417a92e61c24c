using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the line its object leaves as it moves: each step of at least half the brush adds a segment, a quad of the
/// brush's width, beside the line. mesh holds every segment drawn.
/// </summary>
public class AutoCustomLineMeshRenderer : MonoBehaviour
{
    public static List<GameObject> mesh = new List<GameObject>();

    public float InitBrushSize = 30;
    public float BrushSize = 30;
    public Material lineMaterial;

    private Vector3 _lastPosition;

    void OnEnable()
    {
        _lastPosition = transform.localPosition;
    }

    void Update()
    {
        Vector3 position = transform.localPosition;
        if (Vector3.Distance(position, _lastPosition) < BrushSize / 2)
            return;
        Vector3 side = Vector3.Cross(position - _lastPosition, Vector3.forward).normalized * BrushSize / 2;
        var segment = new GameObject("线段", typeof(MeshFilter), typeof(MeshRenderer));
        segment.transform.SetParent(transform.parent, false);
        segment.GetComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = new[] { _lastPosition - side, _lastPosition + side, position - side, position + side },
            triangles = new[] { 0, 1, 2, 2, 1, 3 }
        };
        segment.GetComponent<MeshRenderer>().material = lineMaterial;
        mesh.Add(segment);
        _lastPosition = position;
    }
}
