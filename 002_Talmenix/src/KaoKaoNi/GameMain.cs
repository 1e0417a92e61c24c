using UnityEngine;
using Talmenix.Alvedex;

namespace KaoKaoNi
{
    /// <summary>
    /// The quiz's start: finds the screen type for the other controls, starts the music and opens
    /// the map, from where a level leads to its questions.
    /// </summary>
    public class GameMain : Singleton<GameMain>
    {
        public ScreenType CurrentScreenType; //设备屏幕分辨率类型
        public PageState _pageState = PageState.地图界面;

        protected override void Awake()
        {
            base.Awake();
            // Set here, since UIControl reads it in its Start.
            SetScreenType();
        }

        void SetScreenType()
        {
            if (Mathf.Abs((Screen.width * 1.0f / Screen.height) - (16f / 9)) < 0.2f) { CurrentScreenType = ScreenType.Screen16X9; }
            else if (Mathf.Abs((Screen.width * 1.0f / Screen.height) - (2f / 1)) < 0.1f) { CurrentScreenType = ScreenType.Screen2X1; }
            else { CurrentScreenType = ScreenType.Screen4X3; }
        }

        void Start()
        {
            SoundControl.Instance.IsPlayBgSound(true);
            MapControl.Instance.Show();
        }
    }
}
