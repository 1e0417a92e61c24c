using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// 新版引导: Kiki tells what the room holds; a tap once the line has ended closes it, and the introduction counts
    /// as done.
    /// </summary>
    public class NewIntroduceEntry : InteractionBase
    {
        [Header("引导语音")]
        public string _voice = "点点屋子里的东西，看看有什么好玩的吧";
        private bool _canClose;

        public override void Enter(Action backAction)
        {
            base.Enter(backAction);
            Singleton<SceneAudioManage>.Instance.PlayVoiceForDescription(_voice, () => _canClose = true);
            MyEventTriggerListener.Get(gameObject).onClick = (PointerEventData evenData) =>
            {
                if (!_canClose)
                    return;
                MainRoomData._hasNewIntroduce = true;
                Exit();
            };
        }
    }
}
