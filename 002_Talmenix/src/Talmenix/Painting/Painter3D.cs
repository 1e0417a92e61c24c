using UnityEngine;

namespace Talmenix.Painting
{
    /// <summary>
    /// A canvas on a 3D model that the child paints on.
    /// </summary>
    public class Painter3D : MonoBehaviour
    {
    }
}
