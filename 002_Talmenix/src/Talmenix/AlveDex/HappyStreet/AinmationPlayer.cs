using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// An NPC's animation player: the animator its plot clips play on.
    /// </summary>
    public class AinmationPlayer : MonoBehaviour
    {
        public Animator AnimCom;

        void Awake()
        {
            if (AnimCom == null)
                AnimCom = GetComponentInChildren<Animator>();
        }
    }
}
