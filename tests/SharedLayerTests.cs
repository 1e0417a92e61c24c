/*
 * Exercises the shared layer through the components that call it. It covers the clock's
 * three-second refresh and its cancel, the SoundResource singleton and voice cutting, and sound
 * lookup and removal by name, ID and type. It also covers the restaurant camera fit at 4:3, one
 * line at a time per animal, the animator sound added on each state entry, room counters kept in
 * PlayerPrefs, and Calculator's Chinese readings of spoken sums. Static state that outlives a
 * test, such as the screen resolution, is put back in a finally block.
 */
using System.Linq;
using Talmenix.Alvedex.NewMainRoom;
using Talmenix.Alvedex.RevolvingRestaurant;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The shared layer that most areas call, through the project's own callers.</summary>
    public class SharedLayerTests
    {
        public SharedLayerTests()
        {
            Player.Reset();
        }

        [Fact]
        public void ClockRefreshesEveryThreeSecondsUntilItsWaitsAreCancelled()
        {
            var clock = new GameObject("clock").AddComponent<ClockTimeControl>();
            clock._hourTran = new GameObject("hour").transform;
            clock._minutesTran = new GameObject("minutes").transform;
            Player.Frame();
            // The first frame already sets the hour from the system clock.
            Assert.Equal(System.DateTime.Now.Hour, clock._nowHour);

            // -1 marks the field, so the test can see when the clock writes it again. It is
            // unchanged at 2.5 s and refreshed by 3.1 s, which fits a three-second repeat.
            clock._nowHour = -1;
            Player.Seconds(2.5f);
            Assert.Equal(-1, clock._nowHour);
            Player.Seconds(0.6f);
            Assert.Equal(System.DateTime.Now.Hour, clock._nowHour);

            // After the cancel, 7 s pass, covering two repeat periods, and the field stays -1.
            clock.CancleInvokeAllWait();
            clock._nowHour = -1;
            Player.Seconds(7f);
            Assert.Equal(-1, clock._nowHour);
        }

        [Fact]
        public void TheFirstSoundResourceIsKeptAndItsVoiceCutsTheVoiceBefore()
        {
            var first = new GameObject("first").AddComponent<SoundResource>();
            var second = new GameObject("second").AddComponent<SoundResource>();
            first.PersonSoundList = new System.Collections.Generic.List<AudioClip> { Resources.Load<AudioClip>("你好"), Resources.Load<AudioClip>("再见") };
            first.EffectSoundList = new System.Collections.Generic.List<AudioClip>();
            // The first SoundResource to register becomes the singleton, and the second is ignored
            // while the first exists.
            Assert.Same(first, Talmenix.Alvedex.Singleton<SoundResource>.Instance);

            var hello = SoundManager.Main.PlayFromPrefab(SoundType.人声, "你好");
            Assert.True(hello.audioSource.isPlaying);
            // A new voice of type 人声 stops the earlier one: "你好" is gone and only "再见" is left.
            SoundManager.Main.PlayFromPrefab(SoundType.人声, "再见");
            Assert.Empty(SoundManager.Main.SearchSound("你好"));
            Assert.Single(SoundManager.Main.SearchSound("再见"));

            Player.Seconds(1.1f);
            // After 1.1 s the short clip has ended and the sound list is empty again.
            Assert.Empty(SoundManager.Main.soundList);
            Object.Destroy(first.gameObject);
            // Destroy takes effect at the end of the frame, so one frame passes before the second
            // resource is expected to take over.
            Player.Frame();
            Assert.Same(second, Talmenix.Alvedex.Singleton<SoundResource>.Instance);
        }

        [Fact]
        public void SoundsAreFoundAndEndedByNameGroupAndKindAndTheRestaurantCameraFitsTheScreen()
        {
            var clip = AudioClip.Create("上菜", 44100, 1, 44100, false);
            SoundManager.Main.PlaySound(SoundType.音效, clip, "上菜").SetID("厨房");
            SoundManager.Main.PlaySound(SoundType.音效, clip, "上菜2").SetID("厨房");
            SoundManager.Main.PlaySound(SoundType.人声, clip, "欢迎光临");
            // Both sounds are found for "上菜", so the name search also matches "上菜2". Both are 音效,
            // while "欢迎光临" is 人声.
            Assert.Equal(2, SoundManager.Main.SearchSound("上菜").Count);
            Assert.Equal(2, SoundManager.Main.SearchSoundByType(SoundType.音效).Count);
            // Removing by the ID "厨房" ends both kitchen sounds and leaves the 人声 one playing until
            // it is removed by type.
            SoundManager.Main.DestorySoundByID("厨房");
            Assert.Empty(SoundManager.Main.SearchSoundByID("厨房"));
            Assert.True(SoundManager.Main.IsPlayingSoundByType(SoundType.人声));
            SoundManager.Main.DestorySoundByType(SoundType.人声);
            Assert.False(SoundManager.Main.IsPlayingSoundByType(SoundType.人声));

            // The current resolution is saved and restored in finally, so the 1024×768 setting
            // never leaks into other tests.
            int width = Screen.width, height = Screen.height;
            Screen.SetResolution(1024, 768, false);
            try
            {
                Camera main = null;
                var fov = Scene.Start<ScaleCameraFOV>(() =>
                {
                    main = new GameObject("Main Camera").AddComponent<Camera>();
                    main.tag = "MainCamera";
                });
                // At 1024×768 (4:3) the main camera is expected to get a field of view of 23 and
                // this fixed position, and the mask camera follows to the same position.
                Assert.Equal(23f, main.fieldOfView);
                Assert.Equal(new Vector3(1.83f, 6.06f, -7.49f), main.transform.position);
                Assert.Equal(main.transform.position, fov.MaskCamera.transform.position);
            }
            finally
            {
                Screen.SetResolution(width, height, false);
            }
        }

        [Fact]
        public void AnAnimalSaysOneLineAtATime()
        {
            var animal = new GameObject("刺猬").AddComponent<AnimalSelf>();
            animal._name = "刺猬";
            Player.Frame();

            // The second line replaces the first under the shared name "合并", so a single sound
            // with the clip "九" is left, and after a frame only one source plays.
            animal.PlaySound(Resources.Load<AudioClip>("算术/八"));
            animal.PlaySound(Resources.Load<AudioClip>("算术/九"));
            var sound = SoundManager.Main.SearchSound("合并").Single();
            Assert.Equal("九", sound.clip.name);
            Player.Frame();
            Assert.Single(SoundManager.Main.GetComponents<AudioSource>(), s => s.isPlaying);
        }

        [Fact]
        public void EachEntryIntoTheRecoveryStateAddsItsSoundUntilItIsDestroyed()
        {
            // The scene holds the bbb.v1 sound manager and a "Tuzi" animator with an
            // AnimatorSoundController, and the script runs one frame.
            Scene.Play<bbb.v1.SoundManager>("make Tuzi Animator Talmenix.AlveDex.LittleGame.AnimatorSoundController", "frames 1");
            var animator = GameObject.Find("Tuzi").GetComponent<Animator>();

            animator.Play("LS_huifu");
            Assert.True(bbb.v1.SoundManager.Instance.IsPlaying(SoundType_YX17RS00002));
            // Entering "LS_huifu" again adds a second source rather than restarting the first, so
            // two are playing.
            animator.Play("LS_huifu");
            Assert.Equal(2, bbb.v1.SoundManager.Instance.GetComponents<AudioSource>().Count(a => a.isPlaying));
            bbb.v1.SoundManager.Instance.DestroySound(SoundType_YX17RS00002);
            // DestroySound removes the sources, and because Destroy is deferred, one frame passes
            // before no AudioSource is left.
            Player.Frame();
            Assert.False(bbb.v1.SoundManager.Instance.IsPlaying(SoundType_YX17RS00002));
            Assert.Empty(bbb.v1.SoundManager.Instance.GetComponents<AudioSource>());
        }

        /// <summary>
        /// Shorthand for the LittleGame sound type used by the animator test.
        /// </summary>
        static Talmenix.AlveDex.LittleGame.SoundType SoundType_YX17RS00002 { get { return Talmenix.AlveDex.LittleGame.SoundType.YX17RS00002; } }

        [Fact]
        public void RoomCountersSurviveARestart()
        {
            // DeleteAll clears PlayerPrefs first, so the second counter reads its default 0 after
            // Reload, while the counter set to 3 is read back from saved prefs.
            PlayerPrefs.DeleteAll();
            MainRoomData._abilityGameFinishCount = 3;
            PlayerPrefs.Reload();
            Assert.Equal(3, MainRoomData._abilityGameFinishCount);
            Assert.Equal(0, MainRoomData._upGradeHighAgeFinishCount);
        }

        /// <summary>
        /// Calculator takes the numbers and the operator from a spoken question, ignoring leading
        /// words such as "加油，", and reads the result in Chinese numerals. For example, 2000乘5005 =
        /// 10 010 000, which is read in groups of 万 as "一千零一万". 100加5 = 105 becomes "一百零五" with 零
        /// for the gap, and 6减9 = -3 becomes "负三".
        /// </summary>
        [Theory]
        [InlineData("3加5等于几", "八")]
        [InlineData("12乘10", "一百二十")]
        [InlineData("5加上10", "十五")]
        [InlineData("100加5", "一百零五")]
        [InlineData("1000乘10", "一万")]
        [InlineData("2000乘5005", "一千零一万")]
        [InlineData("6减9", "负三")]
        [InlineData("0减15", "负十五")]
        [InlineData("加油，3乘4等于几", "十二")]
        public void SpokenSumsAreReadInChinese(string question, string answer)
        {
            Assert.Equal(answer, Calculator.Calc(question));
        }
    }
}
