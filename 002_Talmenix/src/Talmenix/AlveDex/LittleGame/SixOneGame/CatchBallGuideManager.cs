using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 玩家引导类
    /// </summary>
    public class CatchBallGuideManager : MonoBehaviour
    {
    }
}
