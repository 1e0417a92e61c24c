namespace Talmenix.Painting
{
    /// <summary>
    /// The colours a drawing is filled with, set in the inspector.
    /// </summary>
    [System.Serializable]
    public class DrawingColorInfo
    {
    }
}
