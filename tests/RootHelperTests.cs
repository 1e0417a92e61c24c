/*
 * Checks small shared helpers one at a time: the toast's timing and its top variant, the callback
 * of an asynchronous Resources load, Kiki's walk to a point on a floor, and the video button that
 * reacts only during a call. It also checks that one clip played twice under another name gives
 * two playing sources, and that the pen path builds line segments as it moves. Each test sets up
 * only the objects it needs on a freshly reset Player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The toast and the asynchronous resource load of the root helpers.</summary>
    public class RootHelperTests
    {
        public RootHelperTests()
        {
            Player.Reset();
        }

        [Fact]
        public void TheToastShowsItsMessageForItsDurationAtTheBottomOrTheTop()
        {
            // The Image is added before the toast wakes, so the toast can find and toggle its
            // background.
            var toast = Scene.Start<Toast>(() => Scene.Asleep<Toast>().gameObject.AddComponent<Image>());
            Toast.Show("已保存");
            Assert.Equal("已保存", toast.messageText.text);
            Assert.True(toast.GetComponent<Image>().enabled);
            // The toast is still shown after 1.5 s and hidden by 2.1 s, so the default duration
            // falls between the two.
            Player.Seconds(1.5f);
            Assert.True(toast.gameObject.activeSelf);
            Player.Seconds(0.6f);
            Assert.False(toast.gameObject.activeSelf);

            // With a duration of 1 and the top flag set, the text goes to the top label, and both
            // the bottom label and the background Image are hidden.
            Toast.Show("顶部", 1, true);
            Assert.Equal("顶部", toast.topMessageText.text);
            Assert.False(toast.messageText.gameObject.activeSelf);
            Assert.False(toast.GetComponent<Image>().enabled);
        }

        [Fact]
        public void AnAsynchronousLoadCallsBackWithTheRequestAfterItsWait()
        {
            ResourceRequest loaded = null;
            ResourcesExtension.LoadAssetAsync<TextAsset>("配置/考考你/6.2新考考你", request => loaded = request);
            // The callback is not called within LoadAssetAsync itself. It arrives after one frame,
            // with the finished request.
            Assert.Null(loaded);
            Player.Frame();
            Assert.Contains("ArrayOfTopic", ((TextAsset)loaded.asset).text);
        }

        [Fact]
        public void KikiWandersToAPointOnAFloorAndTheWalkEndsThere()
        {
            // The NavMeshAgent type is passed when the object is created, so it is present before
            // KikiController is added.
            var kiki = new GameObject("Kiki", typeof(UnityEngine.AI.NavMeshAgent)).AddComponent<KikiController>();
            var floors = new GameObject("floors");
            var floor = new GameObject("floor", typeof(MeshFilter), typeof(MeshRenderer));
            floor.transform.SetParent(floors.transform);
            // The only floor sits at x = 20 under "floors", so any point WalkAround picks has to
            // be on this mesh.
            floor.transform.position = new Vector3(20, 0, 0);
            var walk = floors.AddComponent<WalkAround>();
            Player.Frame();
            // WalkAround is off after the first frame. Enabling it starts a walk, and the
            // component turns itself off on arrival, which the wait below detects.
            Assert.False(walk.enabled);
            walk.enabled = true;
            Assert.True(Scene.Until(() => !walk.enabled, 10f), "the walk ends on arrival");
            var bounds = floor.GetComponent<MeshRenderer>().bounds;
            // The arrival point must lie inside the floor's renderer bounds in x and z. Height is
            // not checked.
            Assert.InRange(kiki.transform.position.x, bounds.min.x, bounds.max.x);
            Assert.InRange(kiki.transform.position.z, bounds.min.z, bounds.max.z);
        }

        [Fact]
        public void TheVideoSwitchAnswersOnlyDuringACall()
        {
            var call = Scene.Start<VideoCalling>(() =>
            {
                var root = Scene.Asleep<VideoCalling>().transform;
                new GameObject("视频", typeof(RawImage)).transform.SetParent(root);
                new GameObject("视频遮罩").transform.SetParent(root);
                new GameObject("视频按钮", typeof(Button)).transform.SetParent(root);
            }, "Sounds SoundPlayer AudioSource");
            Player.Frame();
            var video = call.transform.Find("视频").gameObject;
            var logs = new System.Collections.Generic.List<string>();
            // Report lines are collected to see whether the click was handled. With mainStatus
            // none the click logs nothing, and with telephoning it logs "45点击视频开关".
            Player.Report += logs.Add;
            DataPrefs.mainStatus = MainStatus.none;
            Pointer.Click(video);
            Assert.DoesNotContain(logs, l => l.Contains("45点击视频开关"));
            DataPrefs.mainStatus = MainStatus.telephoning;
            Pointer.Click(video);
            // The static status and the handler are restored before the asserts, so the call state
            // does not stay set after this test even when an assert fails.
            DataPrefs.mainStatus = MainStatus.none;
            Player.Report -= logs.Add;
            Assert.Contains(logs, l => l.Contains("45点击视频开关"));
        }

        [Fact]
        public void ASoundWhoseNameIsNotItsClipsIsAddedOncePerCall()
        {
            var clip = AudioClip.Create("叮", 44100, 1, 44100, false);
            // The same clip "叮" is played twice under the name "提示音". Each call is expected to add
            // its own AudioSource, giving two sources that are both playing.
            SoundController.PlaySound(clip, "提示音", 0);
            SoundController.PlaySound(clip, "提示音", 0);
            var sources = GameObject.FindObjectsOfType<AudioSource>().Where(a => a.clip == clip).ToArray();
            Assert.Equal(2, sources.Length);
            Assert.All(sources, a => Assert.True(a.isPlaying));
        }

        [Fact]
        public void ThePenLeavesALineWhereThePathMovesIt()
        {
            var path = new GameObject("笔画").AddComponent<WriteWordPath>();
            path.Paths = new System.Collections.Generic.List<RectTransform> { new GameObject("起点", typeof(RectTransform)).GetComponent<RectTransform>() };
            path.Line = new GameObject("线", typeof(RectTransform));
            path.Line.transform.SetParent(path.transform);
            path.Line.AddComponent<AutoCustomLineMeshRenderer>();
            path.Line.SetActive(false);
            // The segment list is static, so it is cleared first so that the counts below start at
            // zero.
            AutoCustomLineMeshRenderer.mesh.Clear();
            path.Init();
            Player.Frame();
            path.DrawPathLine(new Vector3(10, 0, 0));
            Player.Frame();
            // The first move to x = 10 adds no segment.
            Assert.Empty(AutoCustomLineMeshRenderer.mesh);
            path.DrawPathLine(new Vector3(40, 0, 0));
            Player.Frame();
            path.DrawPathLine(new Vector3(80, 0, 0));
            Player.Frame();
            // Moves to 40 and 80 add two segments. The second one's vertex 2 lies at (80, 15, 0),
            // at the pen's latest x.
            Assert.Equal(2, AutoCustomLineMeshRenderer.mesh.Count);
            Assert.Equal(new Vector3(80, 15, 0), AutoCustomLineMeshRenderer.mesh[1].GetComponent<MeshFilter>().mesh.vertices[2]);
        }
    }
}
