/*
 * Each tool is active exactly when its list matches the given sex. Choosing Boy hides every girl
 * tool and the reverse, and a value that is neither hides both lists.
 */
using System.Collections.Generic;
using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// 工具: the tools shown for the chosen head's sex.
    /// </summary>
    public class ToolManager : Singleton<ToolManager>
    {
        [Header("男孩的工具")]
        public List<GameObject> boyTools = new List<GameObject>();
        [Header("女孩的工具")]
        public List<GameObject> girlTools = new List<GameObject>();

        public void HeadInitTools(Enmu_Player_Sex enmuPlayerSex)
        {
            foreach (var tool in boyTools)
                tool.SetActive(enmuPlayerSex == Enmu_Player_Sex.Boy);
            foreach (var tool in girlTools)
                tool.SetActive(enmuPlayerSex == Enmu_Player_Sex.Girl);
        }
    }
}
