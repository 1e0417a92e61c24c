/*
 * Shows a clickable circle effect at a screen position as an interaction cue and remembers which
 * PlotEndType it was shown for. On click it hides the cue and dispatches that type to the plot
 * controller. Awake attaches the click listener and plot events, so PlotRoleController must
 * already exist. For the garden party and Halloween stories, a finger hint is scheduled after a
 * delay until the player has clicked once, and StreamPrefs keys record that click so the hint is
 * not repeated.
 */
using Talmenix.Framework.Extension;
using Talmenix.Alvedex.HappyStreet.GardenParty;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    public class TipController : Singleton<TipController>
    {
        /// <summary>
        /// 互动提示特效
        /// </summary>
        public GameObject TipCircleEffect;

        /// <summary>
        /// 互动提示摄像机
        /// </summary>
        public Camera TipCamera;

        /// <summary>
        /// Written by ShowTip and read by OnClick to pick the follow-up action.
        /// </summary>
        private PlotEndType curPlotEndType;

        /// <summary>
        /// Last NPC reported at plot end. Only the kite-race click event reads it.
        /// </summary>
        private NpcType nowNpc;
        private void Awake()
        {
            EventTriggerListener.Get(TipCircleEffect).onClick += OnClick;
            PlotRoleController.Instance.StartPlotAction += StartPlotEvent;
            PlotRoleController.Instance.PlotEndTipAction += PlotEndTipAction;
        }

        private void PlotEndTipAction(PlotEndType arg1, NpcType arg2)
        {
            nowNpc = arg2;
        }

        /// <summary>
        /// 剧情开始
        /// </summary>
        /// <param name="i"></param>
        private void StartPlotEvent(int i)
        {
            // Only plot index -1 brings the cue up here. Other indices leave it unchanged.
            if (i == -1)
            {
                this.TipCamera.gameObject.SetActive(true);
                TipCircleEffect.SetActive(true);
            }
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="ScreenPos"></param>
        /// <param name="endType"></param>
        public void ShowTip(Vector3 ScreenPos, PlotEndType endType)
        {
            TipCamera.gameObject.SetActive(true);
            // ScreenToWorldPoint uses ScreenPos.z as the distance in front of TipCamera.
            var vector3 = TipCamera.ScreenToWorldPoint(ScreenPos);
            TipCircleEffect.transform.position = vector3;
            TipCircleEffect.SetActive(true);

            var particles = TipCircleEffect.GetComponentsInChildren<ParticleSystem>();

            curPlotEndType = endType;
            SoundManager.Main.PlayFromPrefab(SoundType.音效,"010001互动提示出现");

            if (StoryController.Instance.CurrentStoryType == StoryType.游园会)
            {
                GardenPartyController.Instance.EventWithAge("首次遇到点奇奇");
                // A missing key or 0 means the circle has not been clicked yet. The key is written
                // as 0 and the hint is scheduled for 5 s later.
                if (StreamPrefs.HasKey("点击光圈") == false || StreamPrefs.GetInt32("点击光圈")==0)
                {
                    StreamPrefs.SetInt32("点击光圈", 0);
                    Invoke("TipFingerClick", 5f);
                }
            }

            if (StoryController.Instance.CurrentStoryType == StoryType.万圣节)
            {
                // Halloween uses its own key, with the story name appended, and a 3 s delay.
                if (StreamPrefs.HasKey("点击光圈" + StoryType.万圣节.ToString()) == false || StreamPrefs.GetInt32("点击光圈" + StoryType.万圣节.ToString()) == 0)
                {
                    StreamPrefs.SetInt32("点击光圈" + StoryType.万圣节.ToString(), 0);
                    Invoke("TipFingerClick", 3f);
                }
            }
        }

        private void TipFingerClick()
        {
            SoundManager.Main.PlayFromPrefab(SoundType.人声, "05149");
            var Go = transform.Find("点击手指引导").gameObject;
            Go.SetActive(true);
            // Places the finger at a fixed world offset from the circle.
            Go.transform.position = TipCircleEffect.transform.position + new Vector3(30, -60, -50);
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="go"></param>
        private void OnClick(GameObject go)
        {
            if (StoryController.Instance.CurrentStoryType == StoryType.游园会)
            {
                GardenPartyController.Instance.EventWithAge("首次点奇奇进入挖冰淇淋球");
                // Storing 1 and saving stops future hints. CancelInvoke drops one that is still
                // pending.
                StreamPrefs.SetInt32("点击光圈", 1);
                StreamPrefs.Save();
                CancelInvoke("TipFingerClick");
                this.transform.Find("点击手指引导").gameObject.SetActive(false);
            }

            if (StoryController.Instance.CurrentStoryType == StoryType.万圣节)
            {
                StreamPrefs.SetInt32("点击光圈" + StoryType.万圣节.ToString(), 1);
                StreamPrefs.Save();
                CancelInvoke("TipFingerClick");
                this.transform.Find("点击手指引导").gameObject.SetActive(false);
            }

            // The kite-race event fires only for that NPC in that exact scene.
            if (StoryController.Instance.CurrentStoryType == StoryType.风筝大赛 && nowNpc == NpcType.大魔王 && Utility.loadedLevelName == "4_02社区公园门口")
            {
                Utility.Event("风筝大赛_点击大魔王");
            }

            TipCamera.gameObject.SetActive(false);
            TipCircleEffect.SetActive(false);
            SoundManager.Main.PlayFromPrefab(SoundType.音效,"010002点击互动");
            switch (curPlotEndType)
            {
                case PlotEndType.进入互动:
                    PlotRoleController.Instance.StartInteractAction();
                    break;
                case PlotEndType.促进剧情点击:
                    // Pre-increment: CurrentPlot 2 becomes 3, and StartPlotAction(3) runs. This
                    // class's own StartPlotEvent ignores any index other than -1.
                    PlotRoleController.Instance.StartPlotAction(++PlotRoleController.Instance.CurrentPlot);
                    break;
                case PlotEndType.促进本段剧情继续:
                    // Replays the current plot segment without advancing CurrentPlot.
                    PlotRoleController.Instance.StartPlotClipAction(PlotRoleController.Instance.CurrentPlot);
                    break;
                // These two types only hide the cue.
                case PlotEndType.等待说话:
                    break;
                case PlotEndType.地图飞入:
                    break;
                case PlotEndType.本场景剧情结束:
                    // Only the firework and shadow stories load their next scene here. Other
                    // stories do nothing.
                    switch (StoryController.Instance.CurrentStoryType)
                    {
                        case StoryType.烟花大赛:
                            FireWorkController.Instance.LoadScene();
                            break;
                        case StoryType.影子:
                            ShadowMasterController.Instance.LoadScene();
                            break;
                    }
                    break;
            }
        }
    }
}
