using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// 新内容引导: shown once, the first time the room is entered; a tap on it closes it. Once seen, Enter goes on at
    /// once.
    /// </summary>
    public class NewContentGuide : Singleton<NewContentGuide>
    {
        private const string SEEN = "新内容引导";
        [Header("引导")]
        public GameObject _guide;

        public void Enter(Action complete)
        {
            if (StreamPrefs.GetInt32(SEEN, 0) == 1)
            {
                complete();
                return;
            }
            _guide.SetActive(true);
            MyEventTriggerListener.Get(_guide).onClick = (PointerEventData evenData) =>
            {
                StreamPrefs.SetInt32(SEEN, 1);
                StreamPrefs.Save();
                _guide.SetActive(false);
                complete();
            };
        }
    }
}
