/*
 * Singleton holding two scene cameras set in the inspector; nothing here uses them.
 */
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 相机管理类
    /// </summary>
    public class CatchBallCameraManager : SOMonoSingleton<CatchBallCameraManager>
    {
        public Camera MainCaemra;
        public Camera UpCamera;
    }
}
