/*
 * Tests the study-plan chest flow: PCScheduleManager's entrance and window, the coin box that
 * counts up to the stored coins, progress rows, flying particles, the download arrow and the
 * mascot's state machine. It also tests the native-side helpers: the once-a-day open rule, remote
 * switches, backed-up settings, native ads and device switches. Coins and open records persist in
 * PlayerPrefs and PCScheduleNative, so the constructor clears prefs, resets Player and collects
 * log lines for the ad check.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DragonBones;
using Talmenix.Product;
using Talmenix.Uno;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The study-plan chest, its window and mascot, and the platform glue of 001.</summary>
    public class ProductTests
    {
        readonly List<string> logs = new List<string>();

        public ProductTests()
        {
            Player.Reset();
            PlayerPrefs.DeleteAll();
            Debug.Logged += (text, type) => logs.Add(text);
        }

        [Fact]
        public void AClickOnTheChestOpensTheWindowAndClosingItResetsTheChest()
        {
            // the plan has been opened today
            PCScheduleNative.SetOpenComplete();
            // Two clicks on the entrance must send exactly one open event; the window stays hidden
            // while the chest plays its opening animation.
            var manager = Scene.Play<PCScheduleManager>("@chest.txt", "frames 2", "click entrance", "click entrance");
            var arm = manager.entrance.GetComponent<UnityArmatureComponent>();
            Assert.Equal("baoxiang_dakai", arm.animation.lastAnimationName);
            Assert.Single(AnalyticsSdk.AnalyticsAgent.Events, e => e.eventId == "E1FC0D2B618AAADCAB770570DF11BC3E");
            Assert.False(manager.window.gameObject.activeSelf);
            Player.Seconds(1.5f);
            // After 1.5 seconds the chest idles open, and the window is shown at full scale, tied
            // to the entrance's transform.
            Assert.Equal("baoxiang_dakaidaiji", arm.animation.lastAnimationName);
            Assert.True(manager.window.gameObject.activeSelf);
            Assert.Equal(1f, manager.window.windowContent.localScale.x, 3);
            Assert.Same(manager.entrance.transform, manager.window.boxButtonTransform);

            Play.Host.Act("call PCScheduleWindow.Close");
            Player.Seconds(0.5f);
            Assert.False(manager.window.gameObject.activeSelf);
            // Closing hides the window within 0.5 seconds and sets the chest shaking.
            Assert.Equal("baoxiang_huangdong", arm.animation.lastAnimationName);
        }

        [Fact]
        public void TheDaysFirstStartOpensThePlanSettlesAPlayedAppsCoinsAndClosingRecordsTheDay()
        {
            // With 12 coins stored and nothing recorded today, the first start must open the
            // window by itself within 30 frames.
            PCScheduleNative.AddCoin(12);
            var heard = new List<string>();
            // Reports are heard only during startup, so heard holds the lines played as the window
            // opened.
            Player.Report += heard.Add;
            var manager = Scene.Play<PCScheduleManager>("@chest.txt", "frames 30");
            Player.Report -= heard.Add;
            var window = manager.window.transform;
            Assert.True(window.gameObject.activeSelf);
            Assert.Equal("12", window.Find("coinBox/coinText").GetComponent<UnityEngine.UI.Text>().text);
            // the mascot's first line is its greeting
            Assert.Equal("clip played: hi on BBAudio Voice", heard.First(l => l.EndsWith("on BBAudio Voice")));

            // the plan's list: an app played through and one half played
            Play.Host.Act("call PCScheduleWindow.SetSchedule [{\"appKey\":\"com.a\",\"isInstall\":true,\"time\":1800,\"isTakeEffect\":\"0\"},{\"appKey\":\"com.b\",\"isInstall\":true,\"time\":900,\"isTakeEffect\":\"0\"}]");
            // The row with 1800 seconds is complete: 900 gives half progress, so 1800 is full. The
            // other row is only half played.
            Player.Frame();
            var kiki = window.GetComponentInChildren<PCScheduleKiKi>();
            Assert.Equal("ExcitedState", kiki.CurrentProcedureName);
            Assert.NotNull(window.Find("particles(Clone)"));
            // The box counts from 12 up to 27, the 12 stored plus 15 for the completed app, and
            // the stored total follows.
            Assert.True(Scene.Until(() => window.Find("coinBox/coinText").GetComponent<UnityEngine.UI.Text>().text == "27", 3f), "the box counts up by the app's 15 coins");
            Assert.Equal(27, PCScheduleNative.GetCoin());
            Assert.True(window.Find("rows/0/completeIcon").gameObject.activeSelf);
            Assert.False(window.Find("rows/1/completeIcon").gameObject.activeSelf);

            Play.Host.Act("call PCScheduleWindow.Close");
            Player.Seconds(0.5f);
            Assert.False(window.gameObject.activeSelf);
            Assert.Equal("baoxiang_daiji", window.Find("coinBox/boxArm").GetComponent<UnityArmatureComponent>().animation.lastAnimationName);
            // the day is recorded: the next start leaves the plan closed
            manager = Scene.Play<PCScheduleManager>("@chest.txt", "frames 30");
            // Closing recorded the day, so a second start in the same test leaves the window shut.
            Assert.False(manager.window.gameObject.activeSelf);
        }

        [Fact]
        public void TheCoinBoxCountsUpToTheStoredCoinsOneAFrame()
        {
            PCScheduleNative.AddCoin(12);
            var box = Scene.Start<PCScheduleCoinBox>();
            Player.Frame();
            // OnOpen shows the stored 12 at once, without counting.
            box.OnOpen();
            // coinText is private, so the test reads it by reflection.
            var text = (UnityEngine.UI.Text)typeof(PCScheduleCoinBox).GetField("coinText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
            Assert.Equal("12", text.text);

            PCScheduleNative.AddCoin(5);
            // After 5 more coins, the first UpdateValue moves the text one step right away, from
            // 12 to 13.
            box.UpdateValue();
            Assert.Equal("13", text.text);
            box.UpdateValue();
            // A second UpdateValue while counting must not disturb it. Five frames take the text
            // from 13 to 17, the stored 12 + 5.
            Player.Frames(5);
            Assert.Equal("17", text.text);
            Assert.Equal(17, PCScheduleNative.GetCoin());
            // both counts end, and the counting loop with them
            Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip.name == "05003_1");
        }

        [Fact]
        public void TheProgressRowShowsPlayTimeThenTheSettledLook()
        {
            // a row's data as the plan's JSON gives it
            var row = Scene.Play<PCSchedulePlayProgress>("call PCSchedulePlayProgress.SetData {\"isInstall\":true,\"time\":900,\"isTakeEffect\":\"0\"}", "frames 1");
            var bar = (UnityEngine.UI.Image)typeof(PCSchedulePlayProgress).GetField("progressBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(row);
            var done = (GameObject)typeof(PCSchedulePlayProgress).GetField("completeIcon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(row);
            // time 900 fills the bar to 0.5.
            Assert.Equal(0.5f, bar.material.GetFloat("_ProgressVal"), 4);
            Assert.False(done.activeSelf);
            Assert.True(bar.gameObject.activeSelf);
            // A time of 2000 with isTakeEffect "1" shows the complete icon, caps progress at 1 and
            // sets the bar's width to 50.
            row.SetData(new PCScheduleItemData { isInstall = true, time = 2000, isTakeEffect = "1" });
            Assert.True(done.activeSelf);
            Assert.Equal(1f, bar.material.GetFloat("_ProgressVal"));
            Assert.Equal(50f, bar.rectTransform.sizeDelta.x);
            // An app not installed hides the bar entirely.
            row.SetData(new PCScheduleItemData { isInstall = false });
            Assert.False(bar.gameObject.activeSelf);
        }

        [Fact]
        public void TheParticlesFlyToTheBoxCallBackAndGo()
        {
            var particles = new GameObject("particles");
            particles.AddComponent<ParticleSystem>();
            var fly = particles.AddComponent<PCScheduleParticles>();
            var box = new GameObject("box").transform;
            box.position = new Vector3(4, 2, 0);
            bool arrived = false;
            // A one-second flight to the box at (4,2,0) that calls back on arrival.
            fly.Goto(1f, box, () => arrived = true);
            Player.Seconds(0.5f);
            Assert.False(arrived);
            Assert.True(particles.transform.position.y > 1.5f, "the flight bends above the straight line, which is at 1 halfway");
            // At 1.1 seconds the flight has landed within 0.5 of the box, and the callback has
            // run.
            Player.Seconds(0.6f);
            Assert.True(arrived);
            Assert.True(Vector3.Distance(box.position, particles.transform.position) < 0.5f);
            Player.Seconds(2f);
            // Two seconds later the object has destroyed itself; a destroyed object tests as
            // false.
            Assert.False(particles);
        }

        [Fact]
        public void TheDownloadArrowBobsUntilStopped()
        {
            var anim = Scene.Start<PCScheduleDownloadAnim>();
            // amplitude and intensity are private, so they are set by reflection to 10 and π.
            typeof(PCScheduleDownloadAnim).GetField("amplitude", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(anim, 10f);
            typeof(PCScheduleDownloadAnim).GetField("intensity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(anim, Mathf.PI);
            var arrow = (RectTransform)typeof(PCScheduleDownloadAnim).GetField("arrow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(anim);
            anim.StartAnim();
            Player.Seconds(0.5f);
            // With those values the arrow is expected at 10 after half a second.
            Assert.Equal(10f, arrow.anchoredPosition.y, 1);
            anim.StopAnim();
            // StopAnim puts the arrow back at 0 at once, without a frame.
            Assert.Equal(0f, arrow.anchoredPosition.y);
        }

        [Fact]
        public void TheMascotGreetsTalksIntroducesThenIdlesAndBlinks()
        {
            var kiki = Scene.Start<PCScheduleKiKi>();
            var names = new List<string>();
            // Runs 30 frames per second asked and records each new procedure name only when it
            // differs from the last one.
            void Watch(float seconds)
            {
                for (int i = 0; i < seconds * 30; i++)
                {
                    Player.Frame();
                    if (names.LastOrDefault() != kiki.CurrentProcedureName) names.Add(kiki.CurrentProcedureName);
                }
            }
            Watch(0.2f);
            kiki.Greeting();
            Watch(12f);
            // After Greeting, the mascot runs greeting, talk, intro and talk again before idling;
            // only the first six changes are checked.
            Assert.Equal(new[] { "IdleState", "GreetingState", "TalkState", "IntroState", "TalkState", "IdleState" }, names.Take(6));
            Watch(8f);
            // Within a further 8 seconds of idling, a blink occurs.
            Assert.Contains("BlinkState", names);

            kiki.StartExcited();
            Watch(1f);
            Assert.Equal("ExcitedState", kiki.CurrentProcedureName);
            // Normal leaves the excited state at once, with no frame in between.
            kiki.Normal();
            Assert.NotEqual("ExcitedState", kiki.CurrentProcedureName);
        }

        [Fact]
        public void TheStudyDateOpensTheChestOnceADay()
        {
            // With nothing recorded, the chest needs to open. Once recorded, it does not, until
            // the stored study day differs.
            Assert.True(PCScheduleNative.NeedsToOpen());
            PCScheduleNative.SetOpenComplete();
            Assert.False(PCScheduleNative.NeedsToOpen());
            BabyAndroid.SetKeyChain("BB_STRING_STUDY_TIME", "2020-01-01");
            Assert.True(PCScheduleNative.NeedsToOpen());
            // An app never downloaded reports progress 0.
            Assert.Equal(0, PCScheduleNative.GetDownloadProgress("app").progress);
        }

        [Fact]
        public void RemoteSwitchesAreOnUnlessTheNativeSideSaysZero()
        {
            // With no value stored the banner counts as on; only "0" turns it off.
            Assert.True(SharedPreferences.GetBannerState());
            PlayerPrefs.SetString("banner", "0");
            Assert.False(SharedPreferences.GetBannerState());
            PlayerPrefs.SetString("box_state", "1");
            Assert.True(SharedPreferences.GetBoxState());
        }

        [Fact]
        public void SettingsAreSavedWithABackupOfTheLastOnes()
        {
            var provider = new BBProductAppSettingsPersistantProvider();
            string path = provider.FilePaths.Single();
            // The second save keeps the first bytes as a backup. Load with true reads that backup,
            // which lives at the path plus .bak.
            provider.Save(path, new byte[] { 1 });
            provider.Save(path, new byte[] { 2 });
            Assert.Equal(new byte[] { 2 }, provider.Load(path));
            Assert.Equal(new byte[] { 1 }, provider.Load(path, true));
            File.Delete(path);
            File.Delete(path + ".bak");
        }

        [Fact]
        public void NoNativeAdIsShownOutsideTheAdChannel()
        {
            // Even after 200 seconds, the older-age native ad is never logged.
            ShowNativeAD.Instance.ResetAgeAdTimeEndWel();
            ShowNativeAD.Instance.DelayInvoke();
            Player.Seconds(200f);
            Assert.DoesNotContain("=========ShowOlderAgeNative==", logs);
        }
    
        /// <summary>
        /// Bound to functions inside the running process, so the test can set the device-side
        /// switches and read the rest flag.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("__Internal")]
        static extern void standin_setBBAdState(string key, string value);
        [System.Runtime.InteropServices.DllImport("__Internal")]
        static extern int standin_isAllowToRest();

        [Fact]
        public void TheDevicesSwitchesReadAsOnOrOffAndTheEditorLeavesRestAlone()
        {
            // An unknown switch reads as "1". For banner, "0" stays "0", and any other value such
            // as "2" reads as "1".
            Assert.Equal("1", BabyIOS.GetBBAdStateForKey("no_such_switch"));
            standin_setBBAdState("banner", "0");
            Assert.Equal("0", BabyIOS.GetBBAdStateForKey("banner"));
            standin_setBBAdState("banner", "2");
            Assert.Equal("1", BabyIOS.GetBBAdStateForKey("banner"));
            standin_setBBAdState("welcome_re_state", "2");
            // welcome_re_state keeps its value of "2" as stored.
            Assert.Equal("2", BabyIOS.GetBBAdStateForKey("welcome_re_state"));

            // ChangeEnterRest("1") leaves the rest flag at -1.
            BabyIOS.ChangeEnterRest("1");
            Assert.Equal(-1, standin_isAllowToRest());
        }
    }
}
