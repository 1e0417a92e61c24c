using System.Linq;
using DraveTia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The button sounds, the scene loader, the auto-save time file and the enum descriptions.</summary>
    public class SoundAndSceneHelperTests
    {
        public SoundAndSceneHelperTests()
        {
            Player.Reset();
        }

        [Fact]
        public void ButtonsPlayTheirSoundsEffectsSideBySideAndVoicesOnTheMainSource()
        {
            Talmenix.Alvedex.AssetBundleLoader.Main.LoadAssetBundle("audio", null);
            Player.Frame();
            var effect = new GameObject("音效按钮", typeof(Button)).AddComponent<ButtonAudioPlayer>();
            effect.audioKey = "叮";
            var bell = new GameObject("铃", typeof(Button));
            bell.SetActive(false);
            typeof(ButtonSound).GetField("path", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(bell.AddComponent<ButtonSound>(), "音效/铃");
            bell.SetActive(true);
            Player.Frame();
            Pointer.Click(effect.gameObject);
            Pointer.Click(effect.gameObject);
            var manager = GameObject.Find("[Audio Manager]");
            Assert.Equal(2, manager.transform.childCount);
            Pointer.Click(bell);
            Assert.True(bell.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("铃", bell.GetComponent<AudioSource>().clip.name);

            var voice = new GameObject("人声").AddComponent<AudioPlayerSimple>();
            voice.audioType = AudioPlayerSimple.AudioType.VL;
            voice.PlayRaw("你好");
            Assert.Equal("你好", manager.GetComponent<AudioSource>().clip.name);
            Assert.Equal(2, manager.transform.childCount);
            Talmenix.Alvedex.AssetBundleLoader.Unload();
        }

        [Fact]
        public void TheSceneLoaderWaitsHalfASecondMutesTheSoundsAndGoesThroughItsLoadingScene()
        {
            var music = new GameObject("音乐").AddComponent<AudioSource>();
            music.clip = AudioClip.Create("歌", 441000, 1, 44100, false);
            music.Play();
            Time.timeScale = 5;
            SceneLoader.LoadSceneByName("画画");
            Assert.Equal(1f, Time.timeScale);
            Player.Seconds(0.4f);
            Assert.True(music.isPlaying);
            Player.Seconds(0.2f);
            Assert.False(music.isPlaying);
            Assert.Equal("paintloading", SceneManager.GetActiveScene().name);
            Assert.Equal("画画", LoadingManager.nextSceneName);
        }

        [Fact]
        public void TheAutoSaveTimeIsKeptInItsFileUntilTheSceneEnds()
        {
            var keeper = new GameObject("自动保存").AddComponent<SceneAutoSaveExit>();
            SceneAutoSaveExit.WriteTimeFile(1234);
            Assert.Equal(1234u, SceneAutoSaveExit.TimeFileValue);
            Object.Destroy(keeper.gameObject);
            Player.Frame();
            Assert.Equal(0u, SceneAutoSaveExit.TimeFileValue);
        }

        [Fact]
        public void AnEnumValueIsFoundByItsDescriptionOrItsName()
        {
            Assert.Equal(MainStatus.telephoning, EnumEx.GetEnumName<MainStatus>("打电话"));
            Assert.Equal(MainStatus.none, EnumEx.GetEnumName<MainStatus>("none"));
            Assert.Equal(default(MainStatus), EnumEx.GetEnumName<MainStatus>("没有的"));
        }
    }
}
