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
    }
}
