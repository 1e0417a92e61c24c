/*
 * Show enters the map state, opens the page, starts the head's Move and resets the idle timer;
 * Update advances the timer only while it runs. Choosing a level stops the timer, resets the head
 * and plays the button sound. It then hides the map and passes the button's name to the question
 * controller as the theme.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Talmenix.Alvedex;

namespace KaoKaoNi
{
    /// <summary>
    /// 地图界面: each level button is named after its theme and opens its questions. While the map
    /// waits, QiQi's head speaks the tip each time _tipTime passes without a choice.
    /// </summary>
    public class MapControl : Singleton<MapControl>
    {
        [Header("地图界面")]
        public GameObject _mapPage;
        [Header("奇奇头像")]
        public GameObject _qiqiHead;
        [Header("关卡按钮，名字为题目主题")]
        public List<GameObject> _levelButtons = new List<GameObject>();
        [Header("无操作提示时间")]
        public float _tipTime = 10;
        [Header("无操作提示语音")]
        public string _tipVoice = "选一个关卡吧";

        private bool _isCountTime;
        private float _time;

        void Start()
        {
            foreach (var button in _levelButtons)
            {
                // Each button's name is copied before binding, so every click passes its own
                // theme.
                string theme = button.name;
                // Assignment replaces any click handler the button already had.
                MyEventTriggerListener.Get(button).onClick = (PointerEventData evenData) => ClickLevel(theme);
            }
        }

        public void Show()
        {
            GameMain.Instance._pageState = PageState.地图界面;
            _mapPage.SetActive(true);
            _qiqiHead.GetComponent<Move>().StartMove();
            StartCountTime();
        }

        void ClickLevel(string theme)
        {
            // The timer stops first, so no tip is spoken once the questions begin.
            StopCountTime();
            _qiqiHead.GetComponent<Move>().InIt();
            SoundControl.Instance.Play(SoundType.关卡界面按钮);
            _mapPage.SetActive(false);
            AnswerTitleControl.Instance.StartTitle(theme);
        }

        public void StartCountTime()
        {
            _time = 0;
            _isCountTime = true;
        }

        public void StopCountTime()
        {
            _isCountTime = false;
        }

        void Update()
        {
            if (!_isCountTime)
                return;
            _time += Time.deltaTime;
            if (_time < _tipTime)
                return;
            // Resetting to zero repeats the tip every _tipTime seconds of waiting; with the
            // default that is at 10 s, 20 s and so on.
            _time = 0;
            _qiqiHead.GetComponent<Move>().ToBig(null, _tipVoice);
        }
    }
}
