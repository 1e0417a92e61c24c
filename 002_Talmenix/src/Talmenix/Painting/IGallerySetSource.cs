/*
 * Passes an array of picture strings to a gallery.
 */
namespace Talmenix.Painting
{
    public interface IGallerySetSource
    {
        void SetSource(string[] pics);
    }
}
