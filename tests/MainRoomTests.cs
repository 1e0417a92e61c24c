/*
 * Drives the main room's parts through the scripted player and pointer: the push queue on the
 * room's screen, the clock guide's animators, the gating of room objects by the room's state, the
 * tap and prompt scaling, and the first-visit age card. Each test starts from Player.Reset.
 * Room-level tests build the room with Scene.Start, using a step before wake to fill in the
 * objects a scene would hold, and FirstStart so the room acts as on its first start. Static values
 * such as MainRoomData._everyDayPushCount and BabyInfoController.BabyAge outlive a test, so the
 * tests set them first and put them back at the end.
 */
using System.Linq;
using Talmenix.Alvedex.NewMainRoom;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The main room's screen push queue.</summary>
    public class MainRoomTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the reset runs before every test in this
        /// class.
        /// </summary>
        public MainRoomTests()
        {
            Player.Reset();
        }

        [Fact]
        public void TheScreenShowsTheFestivalFirstOneAtATimeUpToTheDailyCap()
        {
            // The daily count is static and may be left over from another test; zero keeps the cap
            // from blocking the first push.
            MainRoomData._everyDayPushCount = 0;
            // Before anything wakes, the screen's role presets are filled from Resources in the
            // order 奇奇, 妙妙; the later checks expect a "奇奇(Clone)" role to be drawn.
            var screen = Scene.Start<DisplayPushControl>(() => Scene.Asleep<DisplayPushControl>()._rolePresetList =
                new[] { "奇奇", "妙妙" }.Select(n => Resources.Load<GameObject>(n)).ToList());
            // The game entry in the push list depends on the age flag, so the expected name is
            // chosen the same way.
            var game = MainRoomData._isHighAge ? "考考你" : "整理衣服";
            Assert.Contains("春节", screen._nowPushList);
            Assert.Contains(game, screen._nowPushList);

            screen.AddPushToWaitList(DisplayPushType.游戏, game);
            screen.AddPushToWaitList(DisplayPushType.节日, "春节");
            screen.AddPushToWaitList(DisplayPushType.游戏, "不在名单");
            // Added in the order game, festival, unlisted name, the queue comes out as festival,
            // unlisted name, game. A name missing from _nowPushList is still queued.
            Assert.Equal(new[] { "春节", "不在名单", game }, screen._waitPushList);
            screen.SetNowPush();
            Assert.Equal("春节", screen._nowPushInfo.pushName);
            var role = screen._roleDrawParent.GetChild(0).gameObject;
            Assert.Equal("奇奇(Clone)", role.name);
            // A second SetNowPush while a push is showing keeps that push, and the daily count
            // stays at 1, so the count rises once for each shown push and not once for each call.
            screen.SetNowPush();
            Assert.Equal("春节", screen._nowPushInfo.pushName);
            Assert.Equal(1, MainRoomData._everyDayPushCount);
            screen.FinishNowPush();
            Assert.Null(screen._nowPushInfo);
            Assert.Equal(new[] { "春节" }, screen._hasPushList);
            // The role object is destroyed on finish, but the destroy only takes effect after a
            // frame, so the child count is checked after Player.Frame.
            Player.Frame();
            Assert.Equal(0, screen._roleDrawParent.childCount);

            // With the daily count at 10, SetNowPush shows nothing, and _nowPushInfo stays null.
            MainRoomData._everyDayPushCount = 10;
            // This drops the head of the wait list before that capped SetNowPush call.
            screen._waitPushList.RemoveAt(0);
            screen.SetNowPush();
            Assert.Null(screen._nowPushInfo);
            MainRoomData._everyDayPushCount = 0;

            // finishing a push takes the next one at once, with its own role
            screen.AddPushToWaitList(DisplayPushType.节日, "春节");
            // Finishing while more pushes wait takes the next one, the game, at once. The old role
            // disappears after a frame and a new 奇奇 role takes its place.
            screen.SetNowPush();
            role = screen._roleDrawParent.GetChild(0).gameObject;
            screen.FinishNowPush();
            Assert.Equal(game, screen._nowPushInfo.pushName);
            Player.Frame();
            Assert.False(role);
            Assert.Equal("奇奇(Clone)", screen._roleDrawParent.GetChild(0).name);
            MainRoomData._everyDayPushCount = 0;
        }

        [Fact]
        public void TheClockGuidePlaysOnClockAndBirdAndAStatePointRunsItsActionOnce()
        {
            // The Animator is added before wake so ClockControl finds it on start. Each make
            // string is "name Type" and creates _birdAnimator and the AnimatorControl object.
            var clock = Scene.Start<ClockControl>(() => Scene.Asleep<ClockControl>().gameObject.AddComponent<Animator>(),
                "_birdAnimator Animator", "Animators Talmenix.Alvedex.NewMainRoom.AnimatorControl");
            Player.Frame();
            int ran = 0;
            // Registers an action for normalized time 0.5 of the "引导开始" state. The checks below
            // show it has not run right after the state starts, it runs within three seconds of
            // frames, and it does not run again in the next second.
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

        // the room's first start in a run of the program
        static void FirstStart()
        {
            // _isFirst is private and static, so it is set through reflection, with a null target.
            typeof(MainRoomManage).GetField("_isFirst", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
        }

        /// <summary>
        /// Builds a room that is idle and ready for taps, then returns its manager.
        /// </summary>
        static MainRoomManage Room()
        {
            FirstStart();
            var room = Scene.Start<MainRoomManage>(() =>
            {
                // Skipping the introduce keeps the first start from running its scripted
                // introduce.
                Scene.Asleep<MainRoomManage>()._isSkipIntroduce = true;
                var menu = Scene.Asleep<MainUIManage>()._rectTransform;
                // Each menu entry gets a cell named "格"+name, with a child Button named by the
                // entry, under the menu's _rectTransform.
                foreach (var name in new[] { "游戏", "故事", "智慧岛", "视频", "学习" })
                {
                    var cell = new GameObject("格" + name, typeof(RectTransform));
                    cell.transform.SetParent(menu, false);
                    new GameObject(name, typeof(RectTransform), typeof(Image), typeof(Button)).transform.SetParent(cell.transform, false);
                }
                // 电视 and 奇奇 need colliders so Pointer.Click can hit them as room objects.
                foreach (var name in new[] { "电视", "奇奇" })
                    new GameObject(name, typeof(BoxCollider)).transform.SetParent(Scene.Asleep<EnterObjectManage>().transform, false);
            }, "Audio SceneAudioManage", "Sounds SoundPlayer AudioSource", "UI Talmenix.Alvedex.NewMainRoom.MainUIManage",
               "_rectTransform UnityEngine.UI.GridLayoutGroup", "Guide Talmenix.Alvedex.NewMainRoom.NewContentGuide",
               "Animators Talmenix.Alvedex.NewMainRoom.AnimatorControl", "Pets Talmenix.Alvedex.NewMainRoom.RoomPetStateControl",
               "Clock Talmenix.Alvedex.NewMainRoom.ClockTimeControl");
            Player.Frames(3);
            var guide = NewContentGuide.Instance._guide;
            // The new-content guide may be open after start; a click on it closes it.
            if (guide.activeSelf)
                Pointer.Click(guide);
            // Input is only answered once the status is back to none, so the helper waits for it
            // for up to two seconds.
            Assert.True(Scene.Until(() => DataPrefs.mainStatus == MainStatus.none, 2f), "the room goes idle");
            return room;
        }

        [Fact]
        public void TheRoomOpensToTheMenuOfTheAgeAndAMenuClickTakesKikiToItsScene()
        {
            FirstStart();
            // The script clicks 游戏 while Kiki is still coming in, so the tap is expected to be
            // refused and the scene to stay Main.
            Scene.Play<MainRoomManage>("@mainroom.txt", "frames 30", "click 游戏", "frames 40", "click _guide", "frames 30");
            // the menu is down while Kiki comes in, and a tap on it is refused
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            var shown = MainUIManage.Instance._rectTransform.GetComponentsInChildren<Button>().Select(b => b.name).ToList();
            // The expected buttons depend on the age flag. Both lists are sorted, so only
            // membership is compared and the order is not.
            Assert.Equal((MainRoomData._isHighAge ? new[] { "游戏", "故事", "智慧岛", "视频" } : new[] { "游戏", "故事", "视频", "学习" }).OrderBy(n => n), shown.OrderBy(n => n));
            Assert.DoesNotContain(MainUIManage.Instance._backBtn.name, shown);

            Play.Host.Act("click 视频");
            Assert.True(Scene.Until(() => SceneManager.GetActiveScene().name == "loading", 5f), "Kiki goes to the video");
            Assert.Equal("video", LoadingManager.nextSceneName);
        }

        [Fact]
        public void TheRoomObjectsAnswerOnlyAnIdleRoomAndTheClockShowsTheTime()
        {
            var room = Room();
            var clock = Object.FindObjectOfType<ClockTimeControl>();
            // The hour hand turns 30 degrees for each hour and the minute hand 6 degrees for each
            // minute, taken mod 360 to match the 0–360 range of localEulerAngles. For example,
            // hour 14 gives 420 % 360 = 60.
            Assert.Equal(30 * clock._realHour % 360, clock._hourTran.localEulerAngles.z, 1);
            Assert.Equal(6 * clock._nowMinutes % 360, clock._minutesTran.localEulerAngles.z, 1);

            // While telephoning, a click on the TV is ignored, and after half a second the scene
            // is still Main.
            room.EnterSceneState(MainStatus.telephoning);
            Pointer.Click(GameObject.Find("电视"));
            Player.Seconds(0.5f);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            room.ExitSceneState();
            Pointer.Click(GameObject.Find("奇奇"));
            Assert.True(room._newKiKiControl.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("点击"));
            Pointer.Click(GameObject.Find("电视"));
            Assert.True(Scene.Until(() => SceneManager.GetActiveScene().name == "loading", 3f), "Kiki goes to the TV");
            Assert.Equal("video", LoadingManager.nextSceneName);
        }

        [Fact]
        public void KikiTalksEveryTenSecondsWhileTheRoomIsIdleAndThePetTakesHerToItsScene()
        {
            var room = Room();
            var heard = new System.Collections.Generic.List<string>();
            Player.Report += heard.Add;
            try
            {
                // 10.5 seconds of idle time covers one ten-second talk.
                Player.Seconds(10.5f);
                Assert.Contains(heard, l => l.Contains("快来呀，我有好多小游戏等你一起玩！"));
                room.EnterSceneState(MainStatus.telephoning);
                heard.Clear();
                // While telephoning, 25 seconds pass without any "clip played" report.
                Player.Seconds(25f);
                Assert.DoesNotContain(heard, l => l.StartsWith("clip played"));
            }
            finally
            {
                // The handler is removed in finally, so later frames do not add to this list even
                // if an assertion fails.
                Player.Report -= heard.Add;
            }
            room.ExitSceneState();
            var pet = room.GetNowPet;
            Pointer.Click(pet);
            Assert.True(Scene.Until(() => SceneManager.GetActiveScene().name == "loading", 3f), "Kiki takes the pet to its scene");
            Assert.Equal("pet", LoadingManager.nextSceneName);
        }

        [Fact]
        public void ATapGrowsWhatIsTappedAndThePromptPulsesEveryCoolDownUntilStopped()
        {
            // A bare MainRoomTouchControl with a child collider is enough to test the tap: the
            // child grows past 1.01 at 0.15 s and is back to 1 by 0.65 s.
            var room = new GameObject("客厅").AddComponent<MainRoomTouchControl>();
            var lamp = new GameObject("台灯", typeof(BoxCollider));
            lamp.transform.SetParent(room.transform);
            Pointer.Click(lamp);
            Player.Seconds(0.15f);
            Assert.True(lamp.transform.localScale.x > 1.01f, "the tapped object grows");
            Player.Seconds(0.5f);
            Assert.Equal(1f, lamp.transform.localScale.x, 2);

            var item = new GameObject("游戏").AddComponent<Talmenix.alvedex.Prompt.ItemPromptClick>();
            // With a two-second cool-down, the first pulse starts at once and settles back to 1
            // within about 1.2 s. The next pulse is under way at about 2.1 s.
            item.ShowScalePrompt(true, 2f);
            Player.Frame();
            Player.Seconds(0.2f);
            Assert.True(item.transform.localScale.x > 1.2f, "the first pulse comes at once");
            Player.Seconds(1f);
            Assert.Equal(1f, item.transform.localScale.x, 2);
            Player.Seconds(0.9f);
            Assert.True(item.transform.localScale.x > 1.05f, "the next pulse after the cool-down");
            // StopPrompt puts the scale back to exactly 1 at once, with no frame in between.
            item.StopPrompt();
            Assert.Equal(1f, item.transform.localScale.x);
        }

        // a first visit: the card asks the age, then the zodiac, and checks them
        static string AgeCard(string age, string zodiac)
        {
            FirstStart();
            // This run does not skip the introduce and clears it, so after 150 frames the card
            // appears with the age question.
            Scene.Play<MainRoomManage>("@mainroom.txt", "set MainRoomManage._isSkipIntroduce false", "set MainRoomManage._isClearIntroduce true", "frames 150");
            var card = AddressManage.Instance;
            Assert.True(card._ageTransform.gameObject.activeSelf, "the card comes out with the age question");
            Play.Host.Act("click " + age);
            Assert.True(Scene.Until(() => card._zodiacTransform.gameObject.activeSelf, 3f), "the zodiac question follows the age");
            Play.Host.Act("click " + zodiac);
            Assert.True(Scene.Until(() => card._resultText.text != "", 3f), "the answer is checked");
            return card._resultText.text;
        }

        [Fact]
        public void TheAgeCardMatchesAnAgeWithItsZodiacAndKeepsTheAgeOnlyOnAMatch()
        {
            var zodiac = new[] { "鼠", "牛", "虎", "兔", "龙", "蛇", "马", "羊", "猴", "鸡", "狗", "猪" };
            int lunarYear = new System.Globalization.ChineseLunisolarCalendar().GetYear(System.DateTime.Now);
            BabyInfoController.BabyAge = 0;
            // The index (Y + k − 4) % 12 picks the sign of lunar year Y + k, counting the cycle
            // from a 鼠 year. Age 3 is matched with year Y − 3. Year Y + 3 gives a sign 6 apart
            // from that, since (Y + 3) − (Y − 3) = 6, so it fails and the stored age stays 0.
            Assert.Equal("匹配失败", AgeCard("3", zodiac[(lunarYear + 3 - 4) % 12]));
            Assert.Equal(0, BabyInfoController.BabyAge);
            Assert.Equal("匹配成功", AgeCard("3", zodiac[(lunarYear - 3 - 4) % 12]));
            Assert.Equal(3, BabyInfoController.BabyAge);
            // the next start of the program keeps the stored age
            FirstStart();
            Scene.Play<MainRoomManage>("@mainroom.txt", "frames 1");
            Assert.Equal(3, BabyInfoController.BabyAge);
            // The age is static and stored, so it is put back for other tests.
            BabyInfoController.BabyAge = 0;
        }
    }
}
