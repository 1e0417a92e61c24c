/*
 * Facts for the street stories and their cloud mini-games: the tap circle dispatching on
 * PlotEndType, the debug panel, the story overlay, the game menu, link-match with its levels and
 * interference, the split screen, dress bones and an NPC's animator effect. The link-match facts
 * share LinkMatch, which builds the scene with its level and interference controllers and a
 * SoundResource whose clip names the game looks up, and Electrode, which builds a pole with a
 * fixed child order. Most facts step one frame before reading an Instance, so the controllers have
 * woken.
 */
using System.Linq;
using System.Collections.Generic;
using Talmenix.Alvedex.HappyStreet;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The street stories: the tap circle drives the plot, and the debug panel's time scale and scene loads.</summary>
    public class StoryTests
    {
        public StoryTests()
        {
            Player.Reset();
        }

        [Fact]
        public void ATapOnTheCircleDrivesThePlotByHowTheLastPartEnded()
        {
            // The extra objects give PlotRoleController, StoryController, FireWorkController and
            // the loader their Instance before the tip circle uses them.
            var tip = Scene.Start<TipController>("Plots Talmenix.Alvedex.HappyStreet.PlotRoleController", "Story Talmenix.Alvedex.HappyStreet.StoryController",
                "Fireworks Talmenix.Alvedex.HappyStreet.FireWorkController", "Loader Talmenix.Alvedex.HappyStreet.StoryAssetbundleLoader");
            Player.Frame();
            var plots = PlotRoleController.Instance;
            var started = new List<string>();
            // StartPlotAction is an event added to, while the clip and interaction actions are
            // plain delegates replaced outright. All three record into one list so their order can
            // be checked.
            plots.StartPlotAction += i => started.Add("plot " + i);
            plots.StartPlotClipAction = i => started.Add("clip " + i);
            plots.StartInteractAction = () => started.Add("interact");

            tip.ShowTip(new Vector3(100, 100, 10), PlotEndType.促进剧情点击);
            Assert.True(tip.TipCircleEffect.activeSelf);
            // A click on the circle both runs the end type's action and hides the circle again.
            Pointer.Click(tip.TipCircleEffect);
            Assert.False(tip.TipCircleEffect.activeSelf);
            tip.ShowTip(new Vector3(100, 100, 10), PlotEndType.促进本段剧情继续);
            Pointer.Click(tip.TipCircleEffect);
            tip.ShowTip(new Vector3(100, 100, 10), PlotEndType.进入互动);
            Pointer.Click(tip.TipCircleEffect);
            // The three end types, in order, start a plot, start a clip and enter an interaction.
            // The plot and clip are started with index 1.
            Assert.Equal(new[] { "plot 1", "clip 1", "interact" }, started);

            StoryController.Instance.CurrentStoryType = StoryType.烟花大赛;
            FireWorkController.Instance.SceneList = new List<string> { "Main", "烟花大赛2" };
            tip.ShowTip(new Vector3(100, 100, 10), PlotEndType.本场景剧情结束);
            // A scene end in the fireworks story loads "烟花大赛2", the second entry of
            // FireWorkController's scene list.
            Pointer.Click(tip.TipCircleEffect);
            Assert.Equal("烟花大赛2", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheDebugPanelSwitchesTheTimeScaleAndLoadsTheBarbecueScenesAndThePlotBehindTheBlack()
        {
            var panel = Scene.Start<BriolTestChangeTime1>("Plots Talmenix.Alvedex.HappyStreet.PlotRoleController", "Broil Talmenix.Alvedex.HappyStreet.BroilController",
                "Loader Talmenix.Alvedex.HappyStreet.StoryAssetbundleLoader", "Story Talmenix.Alvedex.HappyStreet.StoryController");
            Player.Frame();
            // The finally puts the time scale back even if an assert fails, so later facts do not
            // run five times faster.
            try
            {
                // ChangeTime toggles between 5 and 1 and shows the current scale as text.
                panel.ChangeTime();
                Assert.Equal(5f, Time.timeScale);
                Assert.Equal("5", panel.times.text);
                panel.ChangeTime();
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                Time.timeScale = 1f;
            }

            int started = -1;
            PlotRoleController.Instance.CurrentPlot = 2;
            PlotRoleController.Instance.StartPlotAction += i => started = i;
            // ZUobi starts the current plot (2) only after a delay. Nothing has started at once,
            // and it has started by 0.6 s.
            panel.ZUobi();
            Assert.Equal(-1, started);
            Player.Seconds(0.6f);
            Assert.Equal(2, started);

            BroilController.Instance.SceneList = new List<string> { "烧烤1", "烧烤2" };
            // LoadScene(1) loads the second entry of BroilController's scene list.
            panel.LoadScene(1);
            Assert.Equal("烧烤2", SceneManager.GetActiveScene().name);
            StoryAssetbundleLoader.Instance.LoadBackToStreet();
            Assert.Equal("主街道", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheOverlayFillsAStageForEachFinishedGameAndGoesBackFromAnInteractionOrToTheStreet()
        {
            // Plays the recorded input script story.txt for one frame to set up the overlay.
            var overlay = Scene.Play<StoryUIControl>("@story.txt", "frames 1");
            var firstStage = overlay.TargetImageParent.GetChild(0);
            Play.Host.Act("click uiTest");
            Player.Seconds(3.2f);
            // Within 3.2 s of the click, the first stage's image fills to 1 and its third child
            // shows, while the second stage's third child stays hidden.
            Assert.Equal(1f, firstStage.GetChild(0).GetComponent<Image>().fillAmount, 3);
            Assert.True(firstStage.GetChild(2).gameObject.activeSelf);
            Assert.False(overlay.TargetImageParent.GetChild(1).GetChild(2).gameObject.activeSelf);

            var errors = new List<string>();
            // Collects exceptions logged while the barbecue scenes load. The later Assert.Empty
            // expects none.
            Debug.Logged += (text, type) => { if (type == LogType.Exception) errors.Add(text); };
            overlay.LoadScene(0);
            Assert.Equal("烧烤1", SceneManager.GetActiveScene().name);
            overlay.LoadScene(1);
            Assert.Equal("烧烤2", SceneManager.GetActiveScene().name);
            Assert.Empty(errors);
            overlay.BackToRoom();
            Assert.Equal("主街道", SceneManager.GetActiveScene().name);
            Player.Frame();
            // After going back to the street the overlay is destroyed by the next frame, so
            // Unity's null check makes it false.
            Assert.False(overlay);
        }

        [Fact]
        public void TheLinkMatchMusicStopsWhenTheGameCloses()
        {
            // Registers the background clip by the name the game plays. Creating the game starts
            // exactly one sound of that name, and disabling it stops that sound by the next frame.
            new GameObject("声音").AddComponent<Talmenix.Alvedex.RevolvingRestaurant.SoundResource>().EffectSoundList = new List<AudioClip> { AudioClip.Create("GS10BGM03", 44100, 1, 44100, false) };
            var game = new GameObject("连连看").AddComponent<Talmenix.Alvedex.HappyStreet.Smallcloud.LinematchControl>();
            Assert.Single(SoundManager.Main.SearchSound("GS10BGM03"));
            game.gameObject.SetActive(false);
            Player.Frame();
            Assert.Empty(SoundManager.Main.SearchSound("GS10BGM03"));
        }

        [Fact]
        public void TheCloudMenuOpensOneGameAtATime()
        {
            var menu = Scene.Start<Talmenix.Alvedex.HappyStreet.Smallcloud.CloudGamecontrol>();
            Player.Frame();
            Pointer.Click(menu.Linematchbtn.gameObject);
            // Each menu button puts a clone of its game into CurrentGame.
            var first = menu.CurrentGame;
            Assert.Equal("Linematch(Clone)", first.name);
            Pointer.Click(menu.puzzlechbtn.gameObject);
            Player.Frame();
            // Opening another game destroys the one before it by the next frame.
            Assert.False(first);
            Assert.Equal("Puzzle(Clone)", menu.CurrentGame.name);
            Pointer.Click(menu.Makegingerteabtn.gameObject);
            Assert.Equal("Makegingertea(Clone)", menu.CurrentGame.name);
        }

        [Fact]
        public void TheSplitScreenOpensOnTheSecondPlacementAndTheDressTakesTheBodysBones()
        {
            // The canvas is 1200 by 600 and hidden. The first camera placement leaves it hidden,
            // and only the second shows it.
            var split = Scene.Start<DoubleCameraManage>("LeftRawImage RectTransform UnityEngine.UI.RawImage", "RightRawImage RectTransform UnityEngine.UI.RawImage");
            split.UiCanvasRectTransform.sizeDelta = new Vector2(1200, 600);
            split.UiCanvasRectTransform.gameObject.SetActive(false);
            Player.Frame();
            split.GetLeftCameraTrans();
            Assert.False(split.UiCanvasRectTransform.gameObject.activeSelf);
            split.GetRightCameraTrans();
            Assert.True(split.UiCanvasRectTransform.gameObject.activeSelf);
            var right = split.RightRawImage.rectTransform;
            Assert.Equal(600f, right.sizeDelta.x);
            // The right image takes half the width, 600, and its anchor x of 900 is three quarters
            // of 1200, the middle of the right half.
            Assert.Equal(new Vector2(900, 0), right.anchoredPosition);
            split.Hide();
            Player.Frame();
            // Hide turns the left camera off by the next frame.
            Assert.False(split.LeftCamera.gameObject.activeSelf);

            var bear = new GameObject("熊");
            var hip = new GameObject("hip").transform;
            hip.SetParent(bear.transform);
            var body = new GameObject("身体");
            body.transform.SetParent(bear.transform);
            var dress = new GameObject("冬衣");
            var coat = new GameObject("外套").AddComponent<SkinnedMeshRenderer>();
            coat.transform.SetParent(dress.transform);
            coat.bones = new[] { new GameObject("hip").transform };
            // The bear is inactive while the private fields are set through reflection, so the
            // dress logic runs on activation with them set.
            bear.SetActive(false);
            var normal = bear.AddComponent<Talmenix.Alvedex.HappyStreet.Hibernation.NormalDress>();
            typeof(Talmenix.Alvedex.HappyStreet.Hibernation.NormalDress).GetField("_hideBodyGameObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(normal, new[] { body });
            typeof(Talmenix.Alvedex.HappyStreet.Hibernation.NormalDress).GetField("_dressTransform", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(normal, dress.transform);
            bear.SetActive(true);
            Assert.False(body.activeSelf);
            // On activation the body object is hidden and the coat moves under the bear. The
            // coat's bone is remapped by name to the bear's own "hip", replacing the separate hip
            // object it started with.
            Assert.Same(hip, bear.transform.Find("外套").GetComponent<SkinnedMeshRenderer>().bones[0]);
        }

        [Fact]
        public void AnEffectShowsWhileAnNpcIsInItsStateAndGoesWhenItLeaves()
        {
            // Plays npceffect.txt for one frame to set up the NPC and its effect.
            Scene.Play<AnimatorEffect>("@npceffect.txt", "frames 1");
            var npc = GameObject.Find("妙妙").GetComponent<AinmationPlayer>();
            var sparkle = Object.FindObjectOfType<AnimatorEffect>().EffectGameObject;

            npc.AnimCom.Play("挥手");
            Assert.False(sparkle.activeSelf);
            npc.AnimCom.Play("跳舞");
            // The effect shows only while the NPC is in the 跳舞 state. Any other state, before or
            // after, keeps it hidden.
            Assert.True(sparkle.activeSelf);
            npc.AnimCom.Play("待机");
            Assert.False(sparkle.activeSelf);
        }

        [Fact]
        public void TwelveMatchedPiecesBringTheAppearanceChoiceAndTheRightOneEndsThePuzzle()
        {
            var puzzle = Scene.Start<Talmenix.Alvedex.HappyStreet.Smallcloud.PuzzleControl>(() =>
            {
                var game = Scene.Asleep<Talmenix.Alvedex.HappyStreet.Smallcloud.PuzzleControl>();
                var slots = new GameObject("栏");
                game.pieceUIPos.Add(new GameObject("位置").transform);
                game.pieceUIPos[0].SetParent(slots.transform);
                // The model gets an Animator with an empty controller, and the frame gets a
                // RectTransform, so the puzzle's startup finds both.
                game._DMWmodel.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
                game.pieceUIfram.gameObject.AddComponent<RectTransform>();
            });
            Player.Frame();
            puzzle.AppearanceUI.SetActive(false);
            puzzle._DMWmodel.SetActive(false);
            for (int i = 0; i < 11; i++)
                puzzle.UpdateShowPiece(null, new GameObject("碎片" + i).transform);
            Player.Seconds(1f);
            // Eleven matched pieces are not enough: a second later the appearance choice is still
            // hidden.
            Assert.False(puzzle.AppearanceUI.activeSelf);
            puzzle.UpdateShowPiece(null, new GameObject("碎片11").transform);
            Player.Seconds(1f);
            // The twelfth piece brings up the appearance choice within a second.
            Assert.True(puzzle.AppearanceUI.activeSelf);

            puzzle.ShowDMWappearance();
            // Choosing the appearance stops dragging at once, and the model shows within 3.5 s.
            Assert.False(puzzle._canDrag);
            Player.Seconds(3.5f);
            Assert.True(puzzle._DMWmodel.activeSelf);
        }

        [Fact]
        public void LinkMatchTurnsToTheCountdownMusicAtTenSecondsAndIsLostAtTheEndOfItsTwoMinutes()
        {
            var game = LinkMatch(new[] { "GS10BGM03", "GS10BGM04", "GS10BGM06", "GS1003009" }, () =>
            {
                Scene.Asleep<Talmenix.Alvedex.HappyStreet.Smallcloud.LinematchControl>()._cloudObj.AddComponent<Animator>();
            });
            Player.Frame();
            // ShowGuide(2, false) starts the two-minute clock. After 105 s, a further wait of up
            // to 15 s covers the switch at 110 s, ten seconds before the end.
            game.ShowGuide(2, false);
            Player.Seconds(105f);
            Assert.True(Scene.Until(() => SoundManager.Main.SearchSound("GS10BGM04").Count == 1, 15f), "the countdown music at ten seconds left");
            // The main music stops when the countdown music starts.
            Assert.Empty(SoundManager.Main.SearchSound("GS10BGM03"));
            // No loss yet at ten seconds left. The loss comes when the clock runs out within the
            // next 15 s, shows _qiqi_Dmw and stops the countdown music.
            Assert.NotEqual(Talmenix.Alvedex.HappyStreet.Smallcloud.Gameresult.失败, game._gameResult);
            Assert.True(Scene.Until(() => game._gameResult == Talmenix.Alvedex.HappyStreet.Smallcloud.Gameresult.失败, 15f), "lost when the time is up");
            Assert.True(game._qiqi_Dmw.activeSelf);
            Assert.Empty(SoundManager.Main.SearchSound("GS10BGM04"));
        }

        /// <summary>The link-match scene with its level and interference controls and the sounds it plays (its
        /// guide's voice GS10016 among them).</summary>
        static Talmenix.Alvedex.HappyStreet.Smallcloud.LinematchControl LinkMatch(string[] effects, System.Action before, params string[] makes)
        {
            return Scene.Start<Talmenix.Alvedex.HappyStreet.Smallcloud.LinematchControl>(() =>
            {
                var sounds = new GameObject("声音").AddComponent<Talmenix.Alvedex.RevolvingRestaurant.SoundResource>();
                sounds.EffectSoundList = effects.Select(n => AudioClip.Create(n, 44100, 1, 44100, false)).ToList();
                sounds.PersonSoundList = new List<AudioClip> { AudioClip.Create("GS10016", 44100, 1, 44100, false) };
                before?.Invoke();
            }, new[] { "Level Talmenix.Alvedex.HappyStreet.Smallcloud.LevelControl", "Interfere Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereCotrol" }.Concat(makes).ToArray());
        }

        /// <summary>
        /// The children keep a fixed order, and child 1, the ice block, starts hidden. The freeze
        /// fact reads GetChild(1) as the ice. The colour index is cast straight to EleColorType, so
        /// 0 and 1 pick its first two values.
        /// </summary>
        static GameObject Electrode(string name, Vector3 at, int color, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType electrode)
        {
            var pole = new GameObject(name, typeof(BoxCollider));
            pole.transform.position = at;
            new GameObject("光圈").transform.SetParent(pole.transform);
            new GameObject("冰块", typeof(MeshFilter), typeof(MeshRenderer)).transform.SetParent(pole.transform);
            new GameObject("冰冻球破碎效果").transform.SetParent(pole.transform);
            new GameObject("冰渣碎裂的效果").transform.SetParent(pole.transform);
            pole.transform.GetChild(1).gameObject.SetActive(false);
            var nature = pole.AddComponent<Talmenix.Alvedex.HappyStreet.Smallcloud.ElectricNatrue>();
            nature._selfColor = (Talmenix.Alvedex.HappyStreet.Smallcloud.EleColorType)color;
            nature._selfElectrode = electrode;
            return pole;
        }

        [Fact]
        public void LinkMatchCancelsOppositePolesOfOneColourOnly()
        {
            var game = LinkMatch(new string[0], () =>
            {
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            }, "Line Talmenix.Alvedex.HappyStreet.Smallcloud.ElectricLine", "_electricLine1 LineRenderer", "_electricLine2 LineRenderer", "_mindleLine LineRenderer");
            var plus = Electrode("蓝正极", new Vector3(-2, 0, 0), 0, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType.Positive);
            var minus = Electrode("蓝负极", new Vector3(2, 0, 0), 0, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType.Negative);
            var red = Electrode("红负极", new Vector3(0, 2, 0), 1, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType.Negative);
            var level = Talmenix.Alvedex.HappyStreet.Smallcloud.LevelControl.Instance;
            level.ElectronicsList.AddRange(new[] { plus, minus, red, Electrode("红正极", new Vector3(0, -2, 0), 1, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType.Positive) });
            Player.Frame();

            // A positive pole and a negative pole of different colours do not cancel. Both
            // survive, and the first pick is cleared.
            Scene.Tap(plus.transform.position);
            Scene.Tap(red.transform.position);
            Player.Seconds(0.5f);
            Assert.True(plus && red);
            Assert.Null(game.firstClickObj);

            // The same colour with opposite poles cancels. Both objects are destroyed within 0.5
            // s, and the list drops from four to two.
            Scene.Tap(plus.transform.position);
            Scene.Tap(minus.transform.position);
            Player.Seconds(0.5f);
            Assert.False(plus);
            Assert.False(minus);
            Assert.Equal(2, level.ElectronicsList.Count);
        }

        [Fact]
        public void EachLinkMatchLevelLaysOutItsPairsAndPassingTheThirdWins()
        {
            var game = LinkMatch(new string[0], () =>
            {
                Scene.Asleep<Talmenix.Alvedex.HappyStreet.Smallcloud.LinematchControl>()._cloudObj.AddComponent<Animator>();
                // Sixteen positions give the level layout room for its pieces.
                Scene.Asleep<Talmenix.Alvedex.HappyStreet.Smallcloud.LevelControl>().ElectronicsPoint = Enumerable.Range(0, 16).Select(i => new GameObject("位置" + i).transform).ToArray();
            }, "电子原始位置");
            Player.Frame();
            var level = Talmenix.Alvedex.HappyStreet.Smallcloud.LevelControl.Instance;
            game._BlackMask.SetActive(false);
            var errors = new List<string>();
            Debug.Logged += (text, type) => { if (type == LogType.Exception) errors.Add(text); };
            level.UpdateLevel(3);
            // Level 3 lays out 14 pieces at once and must log no exception while doing it.
            Assert.Equal(14, level.ElectronicsList.Count);
            Player.Seconds(0.6f);
            Assert.Empty(errors);
            // Asking for level 4 after passing the third wins: the black mask appears between 0.5
            // s and 1 s, and the result is success.
            level.UpdateLevel(4);
            Player.Seconds(0.5f);
            Assert.False(game._BlackMask.activeSelf);
            Player.Seconds(0.5f);
            Assert.True(game._BlackMask.activeSelf);
            Assert.Equal(Talmenix.Alvedex.HappyStreet.Smallcloud.Gameresult.成功, game._gameResult);
        }

        [Fact]
        public void AFreezeIsTappedAwayPieceByPieceAndAGaleMovesThePiecesThenPasses()
        {
            var game = LinkMatch(new string[0], () =>
            {
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            });
            var plus = Electrode("蓝正极", new Vector3(-2, 0, 0), 0, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType.Positive);
            var minus = Electrode("蓝负极", new Vector3(2, 0, 0), 0, Talmenix.Alvedex.HappyStreet.Smallcloud.electrodeType.Negative);
            var level = Talmenix.Alvedex.HappyStreet.Smallcloud.LevelControl.Instance;
            level.ElectronicsList.AddRange(new[] { plus, minus });
            Player.Frame();
            var interfere = Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereCotrol.Instance;

            interfere.PruduceInterfere(Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereType.冰封);
            // Within 0.4 s of the freeze, the ice on each piece is showing.
            Player.Seconds(0.4f);
            Assert.True(plus.transform.GetChild(1).gameObject.activeSelf, "the pieces are iced");
            Scene.Tap(plus.transform.position);
            // The first tap leaves the piece semifrozen. The second hides the ice and counts one
            // thaw.
            Assert.Equal(Talmenix.Alvedex.HappyStreet.Smallcloud.FrozenState.Semifrozen, plus.GetComponent<Talmenix.Alvedex.HappyStreet.Smallcloud.ElectricNatrue>()._selfFroze);
            Scene.Tap(plus.transform.position);
            Assert.False(plus.transform.GetChild(1).gameObject.activeSelf);
            Assert.Equal(1, game._ThawNumber);

            // The gale needs reset slots, and the second slot at (0, 3, 0) is where the negative
            // pole lands by 2.1 s. By 2.6 s the game state is back to normal.
            level.ResetposPoint = new[] { new GameObject("槽1").transform, new GameObject("槽2").transform };
            level.ResetposPoint[1].position = new Vector3(0, 3, 0);
            interfere.PruduceInterfere(Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereType.位置重排);
            Player.Seconds(2.1f);
            Assert.Equal(new Vector3(0, 3, 0), minus.transform.position);
            Player.Seconds(0.5f);
            Assert.Equal(Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereType.正常, game._currentGamestate);
        }

        [Fact]
        public void TheSandIsWipedAwayByDraggingAcrossIt()
        {
            var game = LinkMatch(new string[0], () =>
            {
                var sand = Scene.Asleep<Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereCotrol>();
                sand.sandObject.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Particles/Additive"));
                sand.UIcamera.orthographic = true;
                sand.UIcamera.orthographicSize = Screen.height / 2f;
                // An orthographic size of half the screen height, centred on the screen, makes one
                // world unit equal one pixel, so mouse positions map straight onto the sand.
                sand.UIcamera.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -10);
            });
            Player.Frame();
            var interfere = Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereCotrol.Instance;
            interfere.PruduceInterfere(Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereType.视线干扰);
            Player.Seconds(0.6f);
            Assert.True(interfere.sandObject.activeSelf);
            Assert.Equal(Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereType.视线干扰, game._currentGamestate);

            Input.SetMouse(new Vector2(50, 50));
            Input.PressMouse(0);
            Player.Frame();
            // The mouse stays down while it sweeps across the screen. Each pass takes 12 steps of
            // 100 px, with the direction alternating: pass 0 goes from x 150 to 1250 and pass 1
            // from 1150 to 50. Each pass rises 50 px, for at most 12 passes, and the sweep stops
            // early once the sand hides.
            for (int pass = 0; pass < 12 && interfere.sandObject.activeSelf; pass++)
            {
                for (int step = 1; step <= 12; step++)
                {
                    float x = pass % 2 == 0 ? 50 + step * 100 : 1250 - step * 100;
                    Input.SetMouse(new Vector2(x, 50 + pass * 50));
                    Player.Frame();
                }
            }
            Input.ReleaseMouse(0);
            // After release the sand is gone within 1.6 s and the game state is back to normal.
            Player.Seconds(1.6f);
            Assert.False(interfere.sandObject.activeSelf);
            Assert.Equal(Talmenix.Alvedex.HappyStreet.Smallcloud.InterfereType.正常, game._currentGamestate);
        }
    }
}
