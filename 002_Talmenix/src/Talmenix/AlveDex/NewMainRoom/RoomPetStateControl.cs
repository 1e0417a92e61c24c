using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// 宠物状态: a pet that comes into the room starts in its idle state.
    /// </summary>
    public class RoomPetStateControl : Singleton<RoomPetStateControl>
    {
        public void InitPetStateEvent(GameObject pet)
        {
            Animator animator = pet.GetComponentInChildren<Animator>();
            if (animator != null)
                animator.Play("待机");
        }
    }
}
