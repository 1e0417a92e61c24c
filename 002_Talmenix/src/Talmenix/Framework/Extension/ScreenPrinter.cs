using UnityEngine;

namespace Talmenix.Framework.Extension
{
    /// <summary>
    /// The scene's screen printer; callers only switch it on and off.
    /// </summary>
    public class ScreenPrinter : MonoBehaviour
    {
    }
}
