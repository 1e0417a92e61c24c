/*
 * Serializable pair of pixel bounds, from and to, for a color.
 */
using System;

namespace Talmenix.Painting
{
    /// <summary>
    /// 颜色像素范围
    /// </summary>
    [Serializable]
    public struct DrawingColorPixelRange
    {
        public int from;
        public int to;
    }
}
