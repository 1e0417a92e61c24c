using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// 宠物状态: a tap on the room's pet plays its happy state.
    /// </summary>
    public class RoomPetStateControl : Singleton<RoomPetStateControl>
    {
        public void InitPetStateEvent(GameObject pet)
        {
            MyEventTriggerListener.Get(pet).onClick = (PointerEventData evenData) =>
            {
                Animator animator = pet.GetComponentInChildren<Animator>();
                if (animator != null)
                    animator.Play("开心");
            };
        }
    }
}
