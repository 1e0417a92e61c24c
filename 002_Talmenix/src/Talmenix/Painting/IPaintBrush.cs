/*
 * Brush contract: bind to a RenderTexture, paint sequences of coordinates between begin and end
 * calls, and set scale and color.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Painting
{
    public interface IPaintBrush
    {
        bool IsNoncontinuable { get; }

        void Initialize(RenderTexture rendTex);
        void PaintBegin();
        void PaintEnd();
        void Paint(IEnumerable<Vector2> coords);
        void SetBrushScale(float scale);
        void SetColor(Color color);
    }
}
