using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// Named poses of this object, set in the inspector, each found by its description.
    /// </summary>
    public class GameObjectPosition : MonoBehaviour
    {
        public List<TransformInformation> informations = new List<TransformInformation>();

        /// <summary>
        /// The pose of this description, or null when there is none.
        /// </summary>
        public TransformInformation GetInformation(string desc)
        {
            return informations.Find(info => info._desc == desc);
        }

        /// <summary>
        /// Puts the object in the world pose of this description.
        /// </summary>
        public void SetInformationWorld(string desc)
        {
            var info = GetInformation(desc);
            if (info == null)
                return;
            transform.position = info._position;
            transform.rotation = info._rotation;
            transform.localScale = info._localScale;
        }
    }
}
