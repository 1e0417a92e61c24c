/*
 * Returns the component's transform as a RectTransform, or null when it is a plain Transform.
 */
using UnityEngine;

public static class ComponentExtension
{
    public static RectTransform GetRectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }
}
