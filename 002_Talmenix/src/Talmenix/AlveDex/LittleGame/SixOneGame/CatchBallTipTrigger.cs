/*
 * When an object named "奇奇" enters, sets the manager's IsArrive and calls OnJudgeIsFire, without
 * checking whether the guide is running.
 */
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 提示物体到达点控制器
    /// </summary>
    public class CatchBallTipTrigger : MonoBehaviour
    {
        public void OnTriggerEnter(Collider collider)
        {
            Debug.Log(collider.name);
            if (collider.name == "奇奇")
            {
                Debug.Log("奇奇到达指定位置");
                SOMonoSingleton<CatchBallManager>.Ins.IsArrive = true;
                SOMonoSingleton<CatchBallManager>.Ins.OnJudgeIsFire();
            }
        }
    }
}
