using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A raycaster that lets a graphic answer only where it is opaque enough: a graphic with an AlphaCheck answers when
/// its alpha (with its material's tint if the check says so) reaches the check's threshold. In SelectiveMode the
/// graphics without an AlphaCheck answer as usual; otherwise they are held to a threshold of 1.
/// </summary>
public class AlphaRaycaster : GraphicRaycaster
{
    public bool SelectiveMode;

    public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
    {
        var hits = new List<RaycastResult>();
        base.Raycast(eventData, hits);
        foreach (var hit in hits)
        {
            var graphic = hit.gameObject.GetComponent<Graphic>();
            var check = hit.gameObject.GetComponent<AlphaCheck>();
            if (check == null && SelectiveMode)
            {
                resultAppendList.Add(hit);
                continue;
            }
            float alpha = graphic.color.a;
            if (check != null && check.IncludeMaterialAlpha)
                alpha *= graphic.material.color.a;
            if (alpha >= (check != null ? check.AlphaThreshold : 1f))
                resultAppendList.Add(hit);
        }
    }
}
