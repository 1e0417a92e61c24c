using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Farm
{
    /// <summary>
    /// 收获: the harvest stage of the farm game; it ends when the basket holds its crops.
    /// </summary>
    public class HarvestState : Singleton<HarvestState>
    {
        public void Exit()
        {
            Debug.Log("收获结束");
            gameObject.SetActive(false);
        }
    }
}
