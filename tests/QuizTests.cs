/*
 * Drives the quiz game end to end, from the map through a theme's questions to the trophy. Quiz
 * builds and starts the GameMain scene, wiring clips, map buttons, progress bars and option groups
 * into the controllers while they are still asleep. Each test then clicks through the pages and
 * waits on game state with Scene.Until. The first test answers two questions wrong, then eight
 * right, and checks both progress bars, the success sound and the return to the map. The second
 * test checks the idle tip on QiQi's head and that the result button keeps the page state on the
 * map.
 */
using System.Collections.Generic;
using System.Linq;
using KaoKaoNi;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The quiz from the map through the questions of a theme to the trophy.</summary>
    public class QuizTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so Player.Reset runs before each one and no
        /// frames, objects or state carry over between tests.
        /// </summary>
        public QuizTests()
        {
            Player.Reset();
        }

        /// <summary>
        /// The lambda fills fields on the sleeping components before they wake, so their start-up
        /// code sees these values. The trailing strings list the objects and components the scene
        /// is built from.
        /// </summary>
        static GameMain Quiz()
        {
            return Scene.Start<GameMain>(() =>
            {
                var sound = Scene.Asleep<SoundControl>();
                // 44100 samples at 44100 Hz make a one-second background clip. The sound-list
                // clips below have 4410 samples, so each voice lasts 0.1 s and the questions move
                // on well within the test's waits.
                sound._bgAudioClip = AudioClip.Create("bg", 44100, 1, 44100, false);
                sound._soundList = new[] { "01005", "02004_1", "02004_2", "02011", "02010_1", "02010_2", "02005", "02006", "02014" }
                    .Select(n => AudioClip.Create(n, 4410, 1, 44100, false)).ToList();
                var map = Scene.Asleep<MapControl>();
                // GameObject.Find returns only active objects, so when "水果" is inactive the
                // fallback looks it up by name among the root objects.
                map._levelButtons = new List<GameObject> { GameObject.Find("水果") ?? Player.RootObjects().First(r => r.name == "水果") };
                var head = new GameObject("地图奇奇");
                new GameObject("头像").transform.SetParent(head.transform);
                // The tip test reads the localScale of this head, so it needs its Move component.
                head.AddComponent<Move>();
                map._qiqiHead = head;
                var progress = Scene.Asleep<ProgressControl>();
                progress._qiqiProgress = new GameObject("奇奇进度条").AddComponent<UnityEngine.UI.Image>();
                progress._dmwProgress = new GameObject("大魔王进度条").AddComponent<UnityEngine.UI.Image>();
                // Each of the four lists gets the nine values i/8f for i from 0 to 8, that is 0,
                // 0.125, …, 1. Step n of eight therefore maps to n/8, which is why one wrong
                // answer leaves the villain bar at 1/8.
                foreach (var list in new[] { progress._qiqiProgressList, progress._qiqiHeadList, progress._dmwProgressList, progress._dmwHeadList })
                    list.AddRange(Enumerable.Range(0, 9).Select(i => i / 8f));
                // Eight tail end positions, one for each of the eight steps.
                progress._qiqiTailEndPositionList.AddRange(Enumerable.Repeat(Vector3.one, 8));
                progress._dmwTailEndPositionList.AddRange(Enumerable.Repeat(Vector3.one, 8));
                var options = Scene.Asleep<OptionsControl>();
                options._twoOptionsObj = Player.RootObjects().First(r => r.name == "两个选项");
                // Passing true includes inactive children, so the options are collected even while
                // their group is hidden.
                options._twoOptionsList = options._twoOptionsObj.GetComponentsInChildren<Option>(true).ToList();
                options._threeOptionObj = Player.RootObjects().First(r => r.name == "三个选项");
                options._threeOptionsList = options._threeOptionObj.GetComponentsInChildren<Option>(true).ToList();
            }, "Sound KaoKaoNi.SoundControl", "Sprites KaoKaoNi.SpriteControl", "Waits KaoKaoNi.WaitActionControl", "Map KaoKaoNi.MapControl", "水果",
               "Answer KaoKaoNi.AnswerTitleControl", "Progress KaoKaoNi.ProgressControl", "_qiqiHead Move1", "_dmwHead Move1", "_bulb/填满 UnityEngine.UI.Image", "_bulb/点亮",
               "Options KaoKaoNi.OptionsControl", "两个选项/A KaoKaoNi.Option", "两个选项/B KaoKaoNi.Option",
               "三个选项/A KaoKaoNi.Option", "三个选项/B KaoKaoNi.Option", "三个选项/C KaoKaoNi.Option", "UI KaoKaoNi.UIControl");
        }

        /// <summary>
        /// Returns the first option on an active object whose _iconName matches, or null. Options
        /// in the hidden group are skipped, so a non-null result means the option is on screen now.
        /// </summary>
        static Option Shown(string name)
        {
            return Object.FindObjectsOfType<Option>().FirstOrDefault(o => o.gameObject.activeInHierarchy && o._iconName == name);
        }

        [Fact]
        public void AWrongAnswerMovesTheVillainAndEightRightOnesWinTheTrophy()
        {
            var game = Quiz();
            Player.Frame();
            var map = MapControl.Instance;
            var answer = AnswerTitleControl.Instance;
            // The game opens on the map page. Clicking the first level button swaps it for the
            // question page.
            Assert.True(map._mapPage.activeSelf);
            Pointer.Click(map._levelButtons[0]);
            Assert.False(map._mapPage.activeSelf);
            Assert.True(answer._titlePage.activeSelf);

            // Scene.Until waits up to the given seconds of game time for the condition. The first
            // question is expected to show only two options, so "西瓜" must be absent once "香蕉"
            // appears.
            Assert.True(Scene.Until(() => Shown("香蕉") != null, 2f), "the first question's options come after its voice");
            Player.Frame();
            Assert.Null(Shown("西瓜"));
            Pointer.Click(Shown("香蕉").gameObject);
            // Clicking "香蕉" here counts as wrong. So does clicking "苹果" on the three-option
            // question that follows.
            Assert.False(answer._isRight);
            // The wrong answer moves the villain one step, to 1/8 of the bar.
            Assert.True(Scene.Until(() => ProgressControl.Instance._dmwProgress.fillAmount == 1 / 8f, 4f), "the villain moves up");
            Assert.True(Scene.Until(() => Shown("西瓜") != null, 3f), "the second question has three options");
            Player.Frame();
            Pointer.Click(Shown("苹果").gameObject);
            Assert.False(answer._isRight);

            // The right icon alternates: "苹果" on odd questions and "香蕉" on even ones. Each wait
            // also requires that no visible option still shows its wrong icon, so the click lands
            // on the new question rather than the last one.
            for (int right = 1; right <= 8; right++)
            {
                var title = right % 2 == 1 ? "苹果" : "香蕉";
                Assert.True(Scene.Until(() => Shown(title) != null && !Object.FindObjectsOfType<Option>().Any(o => o.gameObject.activeInHierarchy && o._wrongIcon.activeSelf), 6f), "question " + right);
                Player.Frame();
                Pointer.Click(Shown(title).gameObject);
                Assert.True(answer._isRight);
            }
            // After the eighth right answer QiQi's bar reaches 8/8 = 1. The success sound plays
            // and the game returns to the map, hiding the question page.
            Assert.True(Scene.Until(() => map._mapPage.activeSelf, 8f), "the trophy and back to the map");
            Assert.Equal(1f, ProgressControl.Instance._qiqiProgress.fillAmount, 3);
            Assert.True(SoundControl.Instance.IsPlaying(SoundType.成功));
            Assert.False(answer._titlePage.activeSelf);
        }

        [Fact]
        public void TheMapTipsWhenNoLevelIsChosenAndTheParentGateKeepsTheMap()
        {
            Quiz();
            Player.Frame();
            var head = MapControl.Instance._qiqiHead.transform;
            // After 9 s idle on the map the head still has scale 1. By 10.5 s it has grown past
            // 1.2, so the tip starts somewhere between those two times.
            Player.Seconds(9f);
            Assert.Equal(1f, head.localScale.x, 2);
            Player.Seconds(1.5f);
            Assert.True(head.localScale.x > 1.2f, "QiQi's head speaks the tip");

            // With no level chosen, clicking the result button must leave the page state at 地图界面.
            Pointer.Click(UIControl.Instance._answerResultButton);
            Assert.Equal(PageState.地图界面, GameMain.Instance._pageState);
        }
    }
}
