using Talmenix.Alvedex.NewMainRoom;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The main room's screen push queue.</summary>
    public class MainRoomTests
    {
        public MainRoomTests()
        {
            Player.Reset();
        }

        [Fact]
        public void TheScreenShowsTheFestivalFirstOneAtATimeUpToTheDailyCap()
        {
            MainRoomData._everyDayPushCount = 0;
            var screen = new GameObject("显示屏").AddComponent<DisplayPushControl>();
            var game = MainRoomData._isHighAge ? "考考你" : "整理衣服";
            Assert.Contains("春节", screen._nowPushList);
            Assert.Contains(game, screen._nowPushList);

            screen.AddPushToWaitList(DisplayPushType.游戏, game);
            screen.AddPushToWaitList(DisplayPushType.节日, "春节");
            screen.AddPushToWaitList(DisplayPushType.游戏, "不在名单");
            Assert.Equal(new[] { "春节", "不在名单", game }, screen._waitPushList);
            screen.SetNowPush();
            Assert.Equal("春节", screen._nowPushInfo.pushName);
            screen.SetNowPush();
            Assert.Equal("春节", screen._nowPushInfo.pushName);
            screen.FinishNowPush();
            Assert.Null(screen._nowPushInfo);
            Assert.Equal(new[] { "春节" }, screen._hasPushList);

            MainRoomData._everyDayPushCount = 10;
            screen._waitPushList.RemoveAt(0);
            screen.SetNowPush();
            Assert.Null(screen._nowPushInfo);
            MainRoomData._everyDayPushCount = 0;
        }

        [Fact]
        public void TheClockGuidePlaysOnClockAndBirdAndAStatePointRunsItsActionOnce()
        {
            var clock = Scene.Start<ClockControl>(() => Scene.Asleep<ClockControl>().gameObject.AddComponent<Animator>(),
                "_birdAnimator Animator", "Animators Talmenix.Alvedex.NewMainRoom.AnimatorControl");
            Player.Frame();
            int ran = 0;
            AnimatorControl.Instance.AddMoveAction("引导开始", 0.5f, () => ran++);
            clock.PlayClockIntroduce();
            Assert.True(clock.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("引导开始"));
            Assert.True(clock._birdAnimator.GetCurrentAnimatorStateInfo(0).IsName("引导开始"));
            Assert.Equal(0, ran);
            Assert.True(Scene.Until(() => ran == 1, 3f), "the action runs at half the clip");
            Player.Seconds(1f);
            Assert.Equal(1, ran);
            clock.CloseClockIntroduce();
            Assert.True(clock._birdAnimator.GetCurrentAnimatorStateInfo(0).IsName("引导结束"));
        }
    }
}