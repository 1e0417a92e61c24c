using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// 人物行为: the customer's animator is the one on the shared head.
    /// </summary>
    public class Role_Behavior_Manager : Singleton<Role_Behavior_Manager>
    {
        public Animator roleAnimator;

        public void SetRoleAnimatorData()
        {
            roleAnimator = Singleton<SharedGameState>.Instance.ShareHead.GetComponentInChildren<Animator>();
        }
    }
}
