using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 剧情角色控制: the scene's NPCs by type, the current plot and the actions the plot parts listen on. The black
    /// screen covers a jump in the plot.
    /// </summary>
    public class PlotRoleController : Singleton<PlotRoleController>
    {
        [Header("场景里的角色，名字为NpcType")]
        public List<GameObject> Npcs = new List<GameObject>();
        [Header("黑屏")]
        public Image BlackScreen;

        public int CurrentPlot;
        public Action<int> StartPlotAction;
        public Action<int> StartPlotClipAction;
        public Action StartInteractAction;
        public Action<PlotEndType, NpcType> PlotEndTipAction;

        public GameObject GetNpc(NpcType type)
        {
            return Npcs.Find(n => n.name == type.ToString());
        }

        /// <summary>
        /// 黑屏后开始当前剧情
        /// </summary>
        public void StartPlotActionByBlack()
        {
            ByBlack(() =>
            {
                if (StartPlotAction != null)
                    StartPlotAction(CurrentPlot);
            });
        }

        /// <summary>
        /// 从互动黑屏返回当前这段剧情
        /// </summary>
        public void BackPlotActionByBlack()
        {
            ByBlack(() =>
            {
                if (StartPlotClipAction != null)
                    StartPlotClipAction(CurrentPlot);
            });
        }

        private void ByBlack(Action action)
        {
            BlackScreen.gameObject.SetActive(true);
            BlackScreen.DOFade(1, 0.5f).OnComplete(() =>
            {
                action();
                BlackScreen.DOFade(0, 0.5f).OnComplete(() => BlackScreen.gameObject.SetActive(false));
            });
        }
    }
}
