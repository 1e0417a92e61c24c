using UnityEngine;

namespace Talmenix.Product
{
    /// <summary>
    /// 学习计划窗口: opened from the chest, whose transform it is handed.
    /// </summary>
    public class PCScheduleWindow : ProductBasicWindow
    {
        [HideInInspector]
        public Transform boxButtonTransform;
    }
}
