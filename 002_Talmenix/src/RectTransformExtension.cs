/*
 * Each setter changes one axis and keeps the other; sizeDelta.x is the width only when the left
 * and right anchors coincide.
 */
using UnityEngine;

public static class RectTransformExtension
{
    public static void SetWidth(this RectTransform rectTransform, float width)
    {
        rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
    }

    public static void SetAnchoredY(this RectTransform rectTransform, float y)
    {
        rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, y);
    }
}
