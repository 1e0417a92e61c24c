/*
 * Reports a catch when a collider on an object named "球" enters this trigger, by calling that
 * object's ball component with "success".
 */
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 奇奇触发器
    /// </summary>
    public class CatchBallQiTriggerManager : MonoBehaviour
    {
        private void OnTriggerEnter(Collider collider)
        {
            if ("球" == collider.transform.name)
            {
                Debug.Log("接到球了");
                collider.transform.GetComponent<CatchBallBallControl>().OnTakeSuccessOrFail("success");
            }
        }
    }
}
