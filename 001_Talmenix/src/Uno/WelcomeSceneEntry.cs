using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// The welcome scene's parts that other scenes reach.
    /// </summary>
    public class WelcomeSceneEntry
    {
        public bool ParentCenterExists()
        {
            return ParentCenter() != null;
        }

        public ParentCenter ParentCenter()
        {
            return Object.FindObjectOfType<ParentCenter>();
        }
    }
}
