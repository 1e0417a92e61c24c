/*
 * Extension methods that change one axis of a Transform's local scale while keeping the other two,
 * and that set one layer on a whole hierarchy.
 */
using UnityEngine;

public static class TransformExtension
{
    public static void SetLocalScaleX(this Transform transform, float x)
    {
        // localScale gives back a copy of the struct, so the axis is changed on that copy and
        // written back. Assigning transform.localScale.x directly would not compile.
        var scale = transform.localScale;
        scale.x = x;
        transform.localScale = scale;
    }

    public static void SetLocalScaleY(this Transform transform, float y)
    {
        var scale = transform.localScale;
        scale.y = y;
        transform.localScale = scale;
    }

    public static void SetLocalScaleZ(this Transform transform, float z)
    {
        var scale = transform.localScale;
        scale.z = z;
        transform.localScale = scale;
    }

    /// <summary>
    /// The transform itself and every child below it, inactive ones included, take the layer.
    /// </summary>
    public static void SetChildrenLayer(this Transform transform, int layer)
    {
        foreach (Transform item in transform.GetComponentsInChildren<Transform>(true))
        {
            item.gameObject.layer = layer;
        }
    }
}
