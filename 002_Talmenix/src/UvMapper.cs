using UnityEngine;

/// <summary>
/// Gives the face left by a cut its texture coordinates: each point projected onto the cut plane, times scale.
/// </summary>
public class UvMapper : MonoBehaviour
{
    public float scale = 1f;

    public Vector2 Map(Vector3 point, Vector3 planeNormal)
    {
        Vector3 u = Vector3.Cross(planeNormal, Mathf.Abs(planeNormal.y) < 0.9f ? Vector3.up : Vector3.right).normalized;
        Vector3 v = Vector3.Cross(planeNormal, u);
        return new Vector2(Vector3.Dot(point, u), Vector3.Dot(point, v)) * scale;
    }
}
