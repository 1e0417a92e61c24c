using Talmenix.Alvedex;
using UnityEngine;

namespace WashClothes
{
    /// <summary>
    /// 洗衣机: the washing liquid stays at its place on the screen while the clothes camera moves.
    /// </summary>
    public class WashMachineControl : Singleton<WashMachineControl>
    {
        public Transform washLiquid;
        public Camera clothesCamera;
        /// <summary>
        /// Where on the screen the liquid stands, with its distance from the camera as z.
        /// </summary>
        public Vector3 liquidScreenPoint;

        public void UpdateWashLiquidPosition()
        {
            washLiquid.position = clothesCamera.ScreenToWorldPoint(liquidScreenPoint);
        }
    }
}
