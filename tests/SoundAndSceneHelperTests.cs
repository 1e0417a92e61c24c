/*
 * Separate facts for small shared pieces: button audio and the "[Audio Manager]" it fills,
 * SceneLoader's delayed switch, the auto-save time file, enum lookup by description, the loading
 * scene's fallback, the curved pipe mesh and XML model reading. Each fact builds only the objects
 * it needs, and the constructor's Player.Reset keeps one fact's state out of the next.
 */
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
            // The audio bundle lets the buttons' keys and paths resolve to clips. It is unloaded
            // at the end of the fact so later facts start without it.
            Talmenix.Alvedex.AssetBundleLoader.Main.LoadAssetBundle("audio", null);
            Player.Frame();
            var effect = new GameObject("音效按钮", typeof(Button)).AddComponent<ButtonAudioPlayer>();
            effect.audioKey = "叮";
            var bell = new GameObject("铃", typeof(Button));
            // The bell stays inactive while its private path is set through reflection. Its
            // startup code runs only on activation, so it sees the path.
            bell.SetActive(false);
            typeof(ButtonSound).GetField("path", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(bell.AddComponent<ButtonSound>(), "音效/铃");
            bell.SetActive(true);
            Player.Frame();
            Pointer.Click(effect.gameObject);
            Pointer.Click(effect.gameObject);
            var manager = GameObject.Find("[Audio Manager]");
            // Two clicks give two child sources under the manager, so repeated effects play side
            // by side instead of cutting each other off.
            Assert.Equal(2, manager.transform.childCount);
            Pointer.Click(bell);
            // ButtonSound plays through an AudioSource on the button's own object, not through the
            // manager.
            Assert.True(bell.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("铃", bell.GetComponent<AudioSource>().clip.name);

            var voice = new GameObject("人声").AddComponent<AudioPlayerSimple>();
            voice.audioType = AudioPlayerSimple.AudioType.VL;
            voice.PlayRaw("你好");
            // A VL voice takes the manager's own source, and the unchanged child count of 2 shows
            // no extra source was made for it.
            Assert.Equal("你好", manager.GetComponent<AudioSource>().clip.name);
            Assert.Equal(2, manager.transform.childCount);
            Talmenix.Alvedex.AssetBundleLoader.Unload();
        }

        [Fact]
        public void TheSceneLoaderWaitsHalfASecondMutesTheSoundsAndGoesThroughItsLoadingScene()
        {
            var music = new GameObject("音乐").AddComponent<AudioSource>();
            // 441000 samples at 44100 Hz is a ten-second clip, long enough to outlast the wait.
            music.clip = AudioClip.Create("歌", 441000, 1, 44100, false);
            music.Play();
            Time.timeScale = 5;
            SceneLoader.LoadSceneByName("画画");
            // LoadSceneByName puts the time scale back to 1 at once, before any waiting.
            Assert.Equal(1f, Time.timeScale);
            Player.Seconds(0.4f);
            Assert.True(music.isPlaying);
            Player.Seconds(0.2f);
            // Still playing at 0.4 s but stopped by 0.6 s brackets the half-second delay before
            // the sounds are muted.
            Assert.False(music.isPlaying);
            Assert.Equal("paintloading", SceneManager.GetActiveScene().name);
            Assert.Equal("画画", LoadingManager.nextSceneName);
        }

        [Fact]
        public void TheAutoSaveTimeIsKeptInItsFileUntilTheSceneEnds()
        {
            var keeper = new GameObject("自动保存").AddComponent<SceneAutoSaveExit>();
            // The written value is read back through TimeFileValue. Destroying the keeper resets
            // it to 0 by the next frame.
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
            // Lookup tries the description, then the name. A string matching neither gives the
            // enum's default value.
            Assert.Equal(default(MainStatus), EnumEx.GetEnumName<MainStatus>("没有的"));
        }

        [Fact]
        public void TheLoadingSceneGoesOnToTheNextSceneOrElseToPainting()
        {
            LoadingManager.nextSceneName = "唐诗";
            Scene.Start<LoadingManager>();
            Player.Frame();
            Assert.Equal("唐诗", SceneManager.GetActiveScene().name);
            // An empty next scene name makes the loading scene fall back to "paintloading".
            LoadingManager.nextSceneName = string.Empty;
            Scene.Start<LoadingManager>();
            Player.Frame();
            Assert.Equal("paintloading", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void ThePipeRunsThroughCirclesAroundItsCurve()
        {
            var circle = Scene.Start<CalculateCircle>();
            Player.Frame();
            // The point lies 3 from the centre (1, 2, 3) and keeps y = 2, so the circle around the
            // up axis lies flat in the horizontal plane.
            var point = circle.CacluatePoint(Vector3.up, new Vector3(1, 2, 3), 3, 1f);
            Assert.Equal(3f, Vector3.Distance(point, new Vector3(1, 2, 3)), 3);
            Assert.Equal(2f, point.y, 3);

            var pipe = new GameObject("管子", typeof(MeshFilter));
            // The pipe is inactive while its ends, control point and step count are set, so its
            // startup builds the mesh from them.
            pipe.SetActive(false);
            var rotate = pipe.AddComponent<MROTATENew>();
            rotate.starObject = new GameObject("起点");
            rotate.endObject = new GameObject("终点");
            rotate.endObject.transform.position = new Vector3(10, 0, 0);
            rotate.BeizerControllerObject = new GameObject("控制点");
            // The curve runs from the origin to (10, 0, 0) and is pulled toward (5, 5, 0), with 20
            // points along it.
            rotate.BeizerControllerObject.transform.position = new Vector3(5, 5, 0);
            rotate.CenterObject = new GameObject("中心");
            rotate.circleStep = 20;
            pipe.SetActive(true);
            Player.Frame();
            var mesh = pipe.GetComponent<MeshFilter>().sharedMesh;
            // A ring of 31 points around each of the 19 steps between the 20 points of the curve.
            Assert.Equal(19 * 31, mesh.vertices.Length);
            // Vertices 0 and 15 of the first ring are taken as opposite points, so half their
            // distance is the pipe radius, 0.3 to two places.
            Assert.Equal(0.3f, Vector3.Distance(mesh.vertices[0], mesh.vertices[15]) / 2, 2);
        }

        [Fact]
        public void TheXmlModelsReadTheirAttributesWrappersAndText()
        {
            // The name attribute becomes ToString, interact="true" sets isInteract, the missing
            // space flag stays false, and the string elements inside the Audio wrapper become
            // audios in order.
            var item = Talmenix.Alvedex.Utility.DeserializeXml<AnimationItem>(System.Text.Encoding.UTF8.GetBytes(
                "<AnimationItem name=\"挥手\" interact=\"true\"><Audio><string>你好</string><string>再见</string></Audio><SoundResPath>声音/挥手</SoundResPath></AnimationItem>"));
            Assert.Equal("挥手", item.ToString());
            Assert.True(item.isInteract);
            Assert.False(item.isNeedSpace);
            Assert.Equal(new[] { "你好", "再见" }, item.audios);

            // The Simplified and Traditional wrappers fill two separate lists. startTime and
            // endTime parse as floats, and the element text becomes text.
            var lyrics = Talmenix.Alvedex.Utility.DeserializeXml<LyricBundle>(System.Text.Encoding.UTF8.GetBytes(
                "<LyricBundle><Simplified><Lyric startTime=\"0.5\" endTime=\"2\">床前明月光</Lyric></Simplified><Traditional><Lyric startTime=\"0.5\" endTime=\"2\">床前明月光</Lyric></Traditional></LyricBundle>"));
            Assert.Equal("床前明月光", lyrics.simplifiedLyric[0].text);
            Assert.Equal(2f, lyrics.traditionalLyric[0].endTime);
        }
    }
}
