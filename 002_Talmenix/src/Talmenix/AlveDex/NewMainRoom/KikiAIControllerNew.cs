/*
 * Makes the character talk on its own. After each 10-second wait it alternates between a line that
 * promotes a room feature and a casual line, and each line's completion starts the next wait. Both
 * kinds step through fixed lists in turn, with separate counters. ExitAIControl cancels pending
 * waits and stops voices and sounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Talmenix.Alvedex.NewMainRoom;
using Spine;
namespace Talmenix.Alvedex.NewMainRoom
{
    public class KikiAIControllerNew : MonoBehaviour
    {
        private bool isPlaying = false;
        /// <summary>
        /// This is the pause after a line ends, not the time between starts.
        /// </summary>
        private float waitTime = 10f;
        /// <summary>
        /// True picks a push line next, so the first round is a push line.
        /// </summary>
        public bool _isPushModule = true;
        /// <summary>
        /// Both counters start at -1 because they are increased before use, so the first line is
        /// index 0.
        /// </summary>
        public int _PushIndex = -1;
        public int _NomalIndex = -1;

        private void Start()
        {
        }

        public void EnterAIControl()
        {
            // Passing EnterAIControl as the completion makes the chain repeat; the flag flips
            // after the choice, so rounds go push, normal, push.
            this.InvokeWaitForSeconds(() =>
            {
                if (_isPushModule)
                {
                    PlayPushRangeAudio(EnterAIControl);
                }
                else
                {
                    PlayNomalRangeAudio(EnterAIControl);
                }
                _isPushModule = !_isPushModule;
            }, waitTime);
        }

        public void ExitAIControl()
        {
            this.CancleInvokeAllWait();
            Singleton<SceneAudioManage>.Instance.StopAllVoice(false);
            Singleton<SceneAudioManage>.Instance.StopAllSound();
        }

        /// <summary>
        /// 播放推送模块动作语音
        /// </summary>
        /// <param name="backAction"></param>
        private void PlayPushRangeAudio(Action backAction)
        {
            isPlaying = true;
            var animationNamesLow = new string[] { "玩游戏", "找故事", "带小宠物", "看动画片" };
            var animationNamesHigh = new string[] { "玩游戏", "找故事", "智慧岛", "带小宠物", "看动画片" };
            var audioNamesLow = new string[] { "快来呀，我有好多小游戏等你一起玩！", "故事屋又有新故事啦！快去看看吧！", "一起带小宠物去花园玩吧！", "妙妙说新的动画片可好看啦！我们一起去看吧！" };
            var audioNamesHigh = new string[] { "快来呀，我有好多小游戏等你一起玩！", "故事屋又有新故事啦！快去看看吧！","一起去找智慧爷爷学习吧", "一起带小宠物去花园玩吧！", "妙妙说新的动画片可好看啦！我们一起去看吧！" };
            // The animation and audio arrays pair by position and must keep the same length and
            // order; the high-age set adds 智慧岛 at index 2.
            List<string> animationNames = new List<string>(animationNamesLow);
            if (MainRoomData._isHighAge)
            {
                animationNames = new List<string>(animationNamesHigh);
            }
            List<string> audioNames = new List<string>(audioNamesLow);
            if (MainRoomData._isHighAge)
            {
                audioNames = new List<string>(audioNamesHigh);
            }

            _PushIndex++;
            // Wraps past the end of whichever list is current, which also covers a switch to the
            // four-entry low-age list: after index 3 or 4 it restarts at 0.
            if (_PushIndex >= audioNames.Count)
            {
                _PushIndex = 0;
            }
            var audioName = audioNames[_PushIndex];
            var actionName = animationNames[_PushIndex];
            // Item shaking stops while the character speaks and restarts in the completion; the
            // shake for the named item starts at once below.
            Singleton<MainUIManage>.Instance.StopShakeItemPush();
            Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation("普通说话", audioName, (() =>
            {
                Singleton<MainUIManage>.Instance.StartShakeItemPush();
                isPlaying = false;
                Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation("待机");
                backAction();
            }));
            DebugBuild.Log(actionName + "-------------------------------推送模块动作语音---------------------------------" + audioName);
            Singleton<MainUIManage>.Instance.PlayAudioShakeUIItem(actionName);
        }

        /// <summary>
        /// 播放普通模块动作语音
        /// </summary>
        /// <param name="backAction"></param>
        private void PlayNomalRangeAudio(Action backAction)
        {
            var actionNames = new string[] { "自我调侃长胖了", "说自己的梦想", "奇奇想要挠挠" };
            var audioNames = new string[] { "嘿嘿！最近我长胖了耶", "奇奇的梦想是走遍全世界", "好痒呀好痒呀！" };
            // Cycles the three casual lines in order; for example, index 2 wraps to 0 on the next
            // call.
            _NomalIndex++;
            if (_NomalIndex >= actionNames.Length)
            {
                _NomalIndex = 0;
            }
            var actionName = actionNames[_NomalIndex];
            var audioName = audioNames[_NomalIndex];
            Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation(actionName, audioName, (() =>
            {
                isPlaying = false;
                Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation("待机");
                backAction();
            }));
            DebugBuild.Log("-------------------------------普通自言自语动作语音---------------------------------");
        }
    }
}
