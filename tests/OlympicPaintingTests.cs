/*
 * Builds race, medal, camera, track, trophy-cabinet, painting and framework-helper components on
 * bare GameObjects. It then steps them with Player, drives input through Input, Play.Host.Act or
 * Pointer, and asserts on the state they leave behind. Every test starts from a reset Player and
 * empty PlayerPrefs, so saved medal counts and keys come only from the test itself. The
 * constructor also copies every Debug log line into logs, which tests search for exceptions or for
 * the messages the file tools write instead of throwing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Talmenix.Framework.Extension;
using Talmenix.Framework.ExtensionMethods;
using Talmenix.Olympic;
using Talmenix.Painting;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The race, the trophy cabinet, painting's hooks and the framework helpers.</summary>
    public class OlympicPaintingTests
    {
        /// <summary>
        /// Holds the text of every log line, in order, for the current test only; xUnit builds a
        /// new instance per test, so nothing carries over.
        /// </summary>
        readonly List<string> logs = new List<string>();

        public OlympicPaintingTests()
        {
            // Clearing both the player state and PlayerPrefs here keeps medal counts or keys saved
            // by another test from changing this test's outcome.
            Player.Reset();
            PlayerPrefs.DeleteAll();
            // The log type is ignored, so exceptions, warnings and plain lines all land in logs.
            Debug.Logged += (text, type) => logs.Add(text);
        }

        /// <summary>
        /// Plays a press, move and release gesture one frame at a time. The press is seen alone at
        /// from, then each of the frames steps moves to Lerp(from, to, i/frames), so the last step
        /// lands exactly on to. For example, (600,700) to (600,100) over 8 frames moves 75 pixels
        /// down per frame. With frames 0 the loop never runs, and the press and release both happen
        /// at from.
        /// </summary>
        static void MouseDrag(Vector2 from, Vector2 to, int frames)
        {
            Input.SetMouse(from);
            Input.PressMouse(0);
            // The press gets its own frame so the gesture's start is read at from before any
            // movement.
            Player.Frame();
            for (int i = 1; i <= frames; i++)
            {
                Input.SetMouse(Vector2.Lerp(from, to, (float)i / frames));
                Player.Frame();
            }
            Input.ReleaseMouse(0);
            // The release also gets its own frame; the component has to see the finger lift to
            // finish the swipe.
            Player.Frame();
        }

        [Fact]
        public void TheSwipeChallengeFinishesTrueOnTheShownDirectionFalseOtherwiseAndStopsWatchingWhenGone()
        {
            var qte = Scene.Start<SwipeQTE>("arrow CanvasGroup", "successFx ParticleSystem BasketBallGameEffect");
            var race = new GameObject("race").AddComponent<RaceManager>();
            race.tour = new GameObject("tour").AddComponent<RaceTour>();
            // A 30 degree tolerance and an arrow fill range of 0 to 200; the assertion on
            // handle.anchoredPosition relies on that 200.
            qte.toleranceDeg = 30;
            qte.minArrowFillSize = 0;
            qte.maxArrowFillSize = 200;
            var results = new List<bool>();
            // Finish reports each outcome as a bool, and results keeps them in the order they
            // came.
            qte.Finish += results.Add;
            Player.Frame();

            GNotify.RACE.Notify("race_qte_show");
            Assert.True(qte.QTEGenerated);
            // After 0.6 seconds the guide tour must be visible, before any swipe.
            Player.Seconds(0.6f);
            Assert.True(race.tour.gameObject.activeSelf, "the guide shows the first swipe");
            // a finger, which the phone mirrors as the mouse, swipes once
            Play.Host.Act("drag arrow 600,0");
            // One more frame lets the component finish and report the swipe.
            Player.Frame();
            Assert.Equal(new[] { true }, results);
            // The drag covered 600 pixels, yet the handle stops at maxArrowFillSize, 200.
            Assert.Equal(200f, qte.handle.anchoredPosition.x);
            // A successful swipe also hides the guide tour.
            Assert.False(race.tour.gameObject.activeSelf);

            GNotify.RACE.Notify("race_qte_show");
            // A 600 pixel downward drag, unlike the rightward one that gave true, must finish as
            // false.
            MouseDrag(new Vector2(600, 700), new Vector2(600, 100), 8);
            Assert.Equal(new[] { true, false }, results);
            // a flick within one frame: the frame sees the finger begin, the next one sees it lift
            Player.Seconds(0.5f);
            GNotify.RACE.Notify("race_qte_show");
            UnityEngine.StandIn.Pointer.Drag(qte.arrow.gameObject, new Vector2(0, 600), 2, () => { });
            Player.Frames(2);
            // Only the count is checked here: the flick must yield a third outcome, whatever its
            // value.
            Assert.Equal(3, results.Count);

            // Once the object is destroyed, a later notification must reach no leftover listener;
            // the log check below fails if one throws.
            Object.Destroy(qte.gameObject);
            Player.Frame();
            GNotify.RACE.Notify("race_qte_show");
            Assert.DoesNotContain(logs, l => l.StartsWith("Exception"));
        }

        [Fact]
        public void TheMedalShowPlaysItsSoundSendsItsEventAndEndsWithTheLevel()
        {
            var ui = Scene.Start<RaceUIControl>("RaceUIControl/normalUICanvas CanvasGroup");
            ui.gameObject.AddComponent<Canvas>();
            // Three sprites, bronze, silver and golden in that order; a Silver presentation is
            // expected to show the one named silver.
            ui.medalPresentation.medalSprites = new[] { Resources.Load<Sprite>("bronze"), Resources.Load<Sprite>("silver"), Resources.Load<Sprite>("golden") };
            Player.Frame();
            Assert.False(ui.levelImage.gameObject.activeSelf);

            // The sound and the analytics event are checked before any frame passes, so both must
            // happen as soon as the coroutine starts.
            ui.StartCoroutine(ui.PresetentationCoroutine(MedalType.Silver, 1));
            Assert.True(SoundMaster.Ins.GetObjectSound("medal_silver_1").target.GetComponent<AudioSource>().isPlaying);
            // Single fails unless exactly one event was sent. The expected label holds 2 for the
            // passed level 1.
            var sent = AnalyticsSdk.AnalyticsAgent.Events.Single();
            Assert.Equal("44A70A40E721DAF6756F61FF21ABED60", sent.eventId);
            Assert.Equal("银牌第2局", sent.attributes["label"]);
            Assert.True(ui.backPlate.gameObject.activeSelf);
            // Scene.Until polls for up to 3 seconds; the level image was hidden before the
            // presentation started.
            Assert.True(Scene.Until(() => ui.levelImage.gameObject.activeSelf, 3f));
            Assert.Equal("silver", ui.medalPresentation.medalImage.sprite.name);
        }

        [Fact]
        public void TheBoostFliesToItsPlaceThenCallsBack()
        {
            var ui = Scene.Start<RaceUIControl>("boostFlyFx RectTransform ParticleSystem", "Main Camera Camera");
            ui.gameObject.AddComponent<Canvas>();
            // The boost target sits at (600,500,0); the flying effect must end within one unit of
            // it.
            ui.boostObj.transform.position = new Vector3(600, 500, 0);
            Player.Frame();
            bool done = false;
            ui.ShowProp2BoostFx(new GameObject("prop"), () => done = true);
            // After 1.6 seconds the callback has run, and the cloned effect under the UI has
            // reached the target with its particles stopped.
            Player.Seconds(1.6f);
            Assert.True(done);
            var fx = ui.transform.Find("boostFlyFx(Clone)");
            Assert.True(Vector3.Distance(fx.position, ui.boostObj.transform.position) < 1f);
            Assert.False(fx.GetComponent<ParticleSystem>().isPlaying);
        }

        [Fact]
        public void TheCameraBlendsToTheTargetOverItsTimeThenHandsOver()
        {
            var camera = new GameObject("blend");
            camera.AddComponent<Camera>();
            var blend = camera.AddComponent<RaceTransitionCamera>();
            blend.originCamera = new GameObject("origin").AddComponent<Camera>();
            blend.targetCamera = new GameObject("target").AddComponent<Camera>();
            blend.transitionTime = 3f;
            // The target sits 10 units along x, turned 90 degrees, with a field of view of 30. It
            // stays disabled until the blend hands over.
            blend.targetCamera.transform.SetPositionAndRotation(new Vector3(10, 0, 0), Quaternion.Euler(0, 90, 0));
            blend.targetCamera.fieldOfView = 30f;
            blend.targetCamera.enabled = false;
            Player.Frame();
            blend.StartTransition();
            // each frame pulls it by the share of the time gone: a tenth of the way in, it is not yet half way there
            Player.Seconds(0.3f);
            // 0.3 of 3 seconds is a tenth of the time, yet x must already be between 2 and 6 of
            // the 10 units, neither linear nor finished.
            Assert.InRange(blend.transform.position.x, 2f, 6f);
            // 0.3 plus 2.8 seconds passes the 3 second transitionTime. The blend object then
            // switches itself off, and the target camera takes over.
            Player.Seconds(2.8f);
            Assert.False(blend.gameObject.activeSelf);
            Assert.True(blend.targetCamera.enabled);
            Assert.Equal(30f, blend.GetComponent<Camera>().fieldOfView, 3);
        }

        [Fact]
        public void TheTrackBakesItsCurveAndFindsItsEvents()
        {
            var track = Scene.Start<Waypoints>();
            // A straight two-point curve from the origin to x = 30.
            track.curve.points = new[] { Vector3.zero, new Vector3(30, 0, 0) };
            track.events = new[] { new WaypointEventData { index = 3, eventName = "WPEvent_jump" } };
            Player.Frame();
            // Baking yields 30 points and an estimated length of 29, one less than the curve's
            // span of 30.
            Assert.Equal(30, track.points.Length);
            Assert.Equal(29f, track.EstimatedLength(), 3);
            Assert.Equal("WPEvent_jump", track.GetEvent(3).eventName);
            // GetEvent matches on the event's index; index 4 has no event and returns null.
            Assert.Null(track.GetEvent(4));
        }

        [Fact]
        public void TheCabinetShowsACupTierAndLooseMedalsPerSport()
        {
            // Every EndingMode except None, in declaration order; sports[0] and sports[2] get 7
            // and 9 golds, and sports[1] gets none.
            var sports = System.Enum.GetValues(typeof(EndingMode)).Cast<EndingMode>().Where(m => m != EndingMode.None).ToArray();
            // Gold counts are read from PlayerPrefs keys shaped Medal_QiQi_<sport>_Golden.
            PlayerPrefs.SetInt("Medal_QiQi_" + sports[0] + "_Golden", 7);
            PlayerPrefs.SetInt("Medal_QiQi_" + sports[2] + "_Golden", 9);
            var cabinet = Scene.Start<CupViewControl>();
            var cups = Enumerable.Range(0, 3).Select(i => Resources.Load<Sprite>("cup" + i)).ToArray();
            // Each sport gets the same three cup sprites, named cup0, cup1 and cup2, so the sprite
            // name shows which tier was picked.
            cabinet.imageType = sports.Select(s => new CupViewControl.CupImageType { image = cups }).ToArray();
            // Builds one cup image and three gold images per sport. It runs twice so goldImage and
            // goldImage2 never share objects.
            CupViewControl.GoldenImage[] Shelf() => sports.Select(s => new CupViewControl.GoldenImage
            {
                cupImage = new GameObject("cup", typeof(Image)).GetComponent<Image>(),
                goldenImage = Enumerable.Range(0, 3).Select(i => new GameObject("gold", typeof(Image)).GetComponent<Image>()).ToArray()
            }).ToArray();
            cabinet.goldImage = Shelf();
            cabinet.goldImage2 = Shelf();
            Player.Frame();

            // Expected tiers: 7 golds give cup1 with one loose medal showing, 0 golds give cup0
            // with the material's _Strength at 1, and 9 golds give cup2 with all three loose
            // medals showing.
            var shelf = cabinet.goldImage;
            Assert.Equal("cup1", shelf[0].cupImage.sprite.name);
            Assert.Equal(new[] { true, false, false }, shelf[0].goldenImage.Select(g => g.gameObject.activeSelf));
            Assert.Equal("cup0", shelf[1].cupImage.sprite.name);
            Assert.Equal(1f, shelf[1].cupImage.material.GetFloat("_Strength"));
            Assert.Equal("cup2", shelf[2].cupImage.sprite.name);
            Assert.All(shelf[2].goldenImage, g => Assert.True(g.gameObject.activeSelf));
        }

        [Fact]
        public void TheCloudsLeaveAndComeBackWithTheSportSelection()
        {
            // The cloud's target sits at local x = 5 under the sport-selection object; one frame
            // runs before any move.
            var cloud = Scene.Play<CloudMoveInSelete>("make \"Main Camera\" Camera SeleteSports", "make targetTrans", "set targetTrans.localPosition 5,0,0", "frames 1");
            // StartMove false sends the clouds to the target, and 0.6 seconds is enough to arrive.
            // StartMove true brings them back to 0 within 1.1 seconds.
            Play.Host.Act("call SeleteSports.StartMove false");
            Player.Seconds(0.6f);
            Assert.Equal(5f, cloud.transform.position.x, 3);
            Play.Host.Act("call SeleteSports.StartMove true");
            Player.Seconds(1.1f);
            Assert.Equal(0f, cloud.transform.position.x, 3);
        }

        [Fact]
        public void TheBrushTakesItsColourOnlyWhenPressedOnItsPicture()
        {
            var thrown = new List<string>();
            // Only exception-type log lines are collected, so the test fails if painting throws at
            // any point.
            Debug.Logged += (text, type) => { if (type == LogType.Exception) thrown.Add(text); };
            var brush = Scene.Play<Painter2DOld>("make 画布 RectTransform Canvas GraphicRaycaster", "make 画布/画 RectTransform RawImage Painter2DOld",
                "set 画.localPosition 400,400,0", "set 画.sizeDelta 512,512", "set Painter2DOld.col 1,0,0", "frames 1");
            // After the first frame the picture's texture must be a RenderTexture.
            Assert.IsType<RenderTexture>(brush.GetComponent<RawImage>().texture);

            // A press and release away from the picture must leave the brush colour unchanged.
            Input.SetMouse(new Vector2(1200, 700));
            Input.PressMouse(0);
            Player.Frame();
            Input.ReleaseMouse(0);
            Player.Frame();
            Assert.NotEqual(Color.red, brush.mat.GetColor("_Color"));
            // A drag on the picture itself makes the material take the red set through
            // Painter2DOld.col.
            Play.Host.Act("drag 画 60,40");
            Assert.Equal(Color.red, brush.mat.GetColor("_Color"));
            Assert.Empty(thrown);
        }

        [Fact]
        public void TheFloodFillPageStartsGreenAndThePaintingHooksAnswerTheirKeys()
        {
            var fill = new GameObject("fill", typeof(RectTransform), typeof(RawImage)).AddComponent<FloodFillTest1>();
            var gallery = new GameObject("gallery").AddComponent<GalleryBase>();
            var hook = new GameObject("hook").AddComponent<GalleryTest>();
            hook.gb = gallery;
            var menu = new GameObject("menu").AddComponent<PaintingMenu>();
            menu.ageSelector = new GameObject("ages");
            menu.ageSelector.SetActive(false);
            var ages = new GameObject("ageTest").AddComponent<SelectAgeTest>();
            Player.Frame();
            var tex = (Texture2D)fill.GetComponent<RawImage>().texture;
            // After one frame the flood-fill page's texture is pure green at (300,100).
            Assert.Equal(new Color(0, 1, 0, 1), tex.GetPixel(300, 100));

            // The first Space opens the age selector without showing the gallery; only the second
            // Space shows it.
            Input.PressKey(KeyCode.Space);
            Player.Frame();
            Assert.False(gallery.IsShown);
            Assert.True(menu.ageSelector.activeSelf);
            Input.PressKey(KeyCode.Space);
            Player.Frame();
            Assert.True(gallery.IsShown);

            PlayerPrefs.SetInt("age", 3);
            menu.ageSelector.SetActive(false);
            // Show removes the saved age key and opens the age selector, which the test switched
            // off first.
            ages.Show();
            Assert.False(PlayerPrefs.HasKey("age"));
            Assert.True(menu.ageSelector.activeSelf);
        }

        [Fact]
        public void TheDebugMenuEntryTogglesTheOnScreenLog()
        {
            var log = new GameObject("log").AddComponent<Talmenix.Cube.WindowDebug>();
            log.WinDebug("hello");
            Player.Frame();
            // The logged text appears on screen with a newline added.
            Assert.Contains("hello\n", Player.Labels);
            // Finds the static non-public method on TestMethods whose MethodEntryAttribute name
            // matches; Single fails if there are none or several.
            var entry = typeof(TestMethods).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
                .Single(m => m.GetCustomAttribute<Talmenix.Framework.MethodEntryAttribute>()?.name == "屏幕打印开关");
            // The entry toggles: the first call clears the on-screen log, and the second brings
            // back exactly one label.
            entry.Invoke(null, null);
            Player.Frame();
            Assert.Empty(Player.Labels);
            entry.Invoke(null, null);
            Player.Frame();
            Assert.Single(Player.Labels);
        }

        [Fact]
        public void StringHelpersConvertSpaceAndReplace()
        {
            // ToEnum matches case-sensitively and returns the given fallback on no match, so
            // golden in lower case gives None.
            Assert.Equal(EndingMode.None, "None".ToEnum(EndingMode.None));
            Assert.Equal(MedalType.Golden, "Golden".ToEnum(MedalType.None));
            Assert.Equal(MedalType.None, "golden".ToEnum(MedalType.None));
            // AddSplit puts the separator between characters, a space by default: abc becomes a b
            // c.
            Assert.Equal("a b c", "abc".AddSplit());
            Assert.Equal("a-b", "ab".AddSplit('-'));
            // Replace swaps the 5 characters from index 6, world, for there.
            Assert.Equal("hello there", "hello world".Replace(6, 5, "there"));
        }

        [Fact]
        public void FileToolsCopyMoveReplaceAndDeleteRealFiles()
        {
            // A fresh temporary root per run, removed at the end, so real files never collide
            // between runs.
            string root = Path.Combine(Path.GetTempPath(), "filetools-" + System.Guid.NewGuid());
            System.Func<string, string> at = name => Path.Combine(root, name);
            Directory.CreateDirectory(root);
            File.WriteAllText(at("a.txt"), "x");

            // A missing source throws nothing; it writes a log line naming the path.
            FileTools.CopyFileOrDirectory(at("missing.txt"), at("b.txt"));
            Assert.Contains(logs, l => l.Contains("missing.txt") && l.Contains("路径不存在"));
            FileTools.CopyFileOrDirectory(at("a.txt"), at("b.txt"));
            Assert.Equal("x", File.ReadAllText(at("b.txt")));
            File.WriteAllText(at("c.txt"), "c");
            // ReplaceFile overwrites b.txt with c.txt's content.
            FileTools.ReplaceFile(at("c.txt"), at("b.txt"));
            Assert.Equal("c", File.ReadAllText(at("b.txt")));
            // Moving into sub/deep creates the missing folders on the way.
            FileTools.MoveFileOrDirectory(at("a.txt"), at("sub/deep/a.txt"));
            Assert.False(File.Exists(at("a.txt")));
            Assert.Equal("x", File.ReadAllText(at("sub/deep/a.txt")));

            Directory.CreateDirectory(at("folder"));
            File.WriteAllText(at("folder/old.txt"), "old");
            // ReplaceDirectory leaves folder holding only a copy of sub's entries; old.txt is
            // gone, and sub stays in place for the next step.
            FileTools.ReplaceDirectory(at("sub"), at("folder"));
            Assert.Equal(new[] { at("folder/deep") }, Directory.GetFileSystemEntries(at("folder")));
            Assert.Equal("x", File.ReadAllText(at("folder/deep/a.txt")));
            File.WriteAllText(at("sub/deep/a.txt.meta"), "m");
            File.WriteAllText(at("sub/deep/a.txt"), "y");
            // With overwrite set, the copy updates a.txt to y and skips the .meta file beside it.
            FileTools.CopyDirectoryRecursiveIgnoreMeta(at("sub"), at("folder"), true);
            Assert.Equal(new[] { at("folder/deep/a.txt") }, Directory.GetFiles(at("folder/deep")));
            Assert.Equal("y", File.ReadAllText(at("folder/deep/a.txt")));
            FileTools.ReplaceDirectory(at("nowhere"), at("folder"));
            Assert.Contains(logs, l => l.Contains("nowhere") && l.Contains("路径不存在"));

            // DeleteFileOrDirectory returns true when it removed something and false when the path
            // is already gone.
            Assert.True(FileTools.DeleteFileOrDirectory(at("folder")));
            Assert.False(Directory.Exists(at("folder")));
            Assert.False(FileTools.DeleteFileOrDirectory(at("folder")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void UIDepthSortsACanvasOrTheRenderersBelow()
        {
            // isUI is left at its default here. The object gets a Canvas with overrideSorting at
            // order 5, and isClick adds a GraphicRaycaster.
            var ui = new GameObject("ui").AddComponent<Talmenix.Brarevel.UIDepth>();
            ui.Order = 5;
            ui.isClick = true;
            var scene = new GameObject("props").AddComponent<Talmenix.Brarevel.UIDepth>();
            scene.Order = 7;
            // With isUI false, the Order goes to the child SpriteRenderer instead of a Canvas.
            scene.isUI = false;
            var child = new GameObject("child").AddComponent<SpriteRenderer>();
            child.transform.SetParent(scene.transform);
            Player.Frame();
            Assert.True(ui.GetComponent<Canvas>().overrideSorting);
            Assert.Equal(5, ui.GetComponent<Canvas>().sortingOrder);
            Assert.NotNull(ui.GetComponent<GraphicRaycaster>());
            Assert.Equal(7, child.sortingOrder);
        }
    }
}
