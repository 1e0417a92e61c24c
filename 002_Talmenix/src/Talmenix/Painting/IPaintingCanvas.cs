/*
 * Exposes an array of Painter3D canvases to callers.
 */
namespace Talmenix.Painting
{
    public interface IPaintingCanvas
    {
        Painter3D[] Canvases { get; }
    }
}
