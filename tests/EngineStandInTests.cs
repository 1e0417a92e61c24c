/*
 * Drives single project components (a bird, a cloning spawner, an enable/disable handler, a
 * message broadcast, a draggable piece, a camera-facing neck, and the Play host that builds
 * objects by name) on the controllable Player clock. Each test builds its GameObjects by hand,
 * moves time with Player.Frame or Player.Seconds, and checks transforms, colours, callbacks or
 * logged text. Player and Debug.Logged are static, so every test starts from Player.Reset, and the
 * assembly attribute turns off parallel runs so no two tests share that clock at once.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Talmenix.AlveDex.LittleGame.SixOneGame;
using Talmenix.StartupRe;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talmenix.Tests
{
    /// <summary>The parts of the engine stand-in that the jobs rest on, each through the project's own code.</summary>
    public class EngineStandInTests
    {
        /// <summary>
        /// Holds the text of every Debug.Logged event raised during this test, in order; only the
        /// broadcast test reads it.
        /// </summary>
        readonly List<string> logs = new List<string>();

        public EngineStandInTests()
        {
            Player.Reset();
            // The subscription is made after Reset and per instance, so the list holds only this
            // test's logs and is empty until a frame runs.
            Debug.Logged += (text, type) => logs.Add(text);
        }

        [Fact]
        public void BirdRisesAndFallsWhileTheHeartShrinksAndFadesOnALoop()
        {
            var bird = new GameObject("bird").AddComponent<BirdCtrl>();
            bird.UpSpace = 2f;
            bird.Heart = new GameObject("Heart", typeof(Image)).transform;
            bird.Points = new[] { new GameObject("p1").transform, new GameObject("p2").transform };
            bird.Points[0].position = new Vector3(0, 10, 0);
            bird.Points[1].position = new Vector3(10, 10, 0);

            bird.Play();
            // One second up by UpSpace (2) and one second back down: y is 2 after the first second
            // and 0 after the second.
            Player.Seconds(1f);
            Assert.Equal(2f, bird.transform.position.y, 2);
            Player.Seconds(1f);
            Assert.Equal(0f, bird.transform.position.y, 2);
            // Scale x and image alpha both read 0.36 at the two-second mark, so the heart's shrink
            // and fade share one timing.
            Assert.Equal(0.36f, bird.Heart.localScale.x, 2); // the tweens ease OutQuad by default
            Assert.Equal(0.36f, bird.Heart.GetComponent<Image>().color.a, 2);
            Assert.True(bird.Heart.position.y > 9f && bird.Heart.position.x > 0f, "the heart follows the curve through the points");
            // At 5.5 seconds in total the loop has restarted, so the scale is large again rather
            // than still shrinking.
            Player.Seconds(3.5f);
            Assert.True(bird.Heart.localScale.x > 0.7f, "the heart's sequence starts again after five seconds");
        }

        [Fact]
        public void SpawnerClonesItselfEverySecondAndTheClonesLoseTheSpawner()
        {
            var spawner = new GameObject("spawner");
            spawner.AddComponent<BoxCollider>();
            spawner.AddComponent<FS_AddSome>();

            // The first clone appears on the very first frame, and one more comes each second
            // after that: 1 + 2 = 3 after two more seconds.
            Player.Frame();
            Assert.Single(Object.FindObjectsOfType<BoxCollider>(), c => c.gameObject != spawner);
            Player.Seconds(2f);
            var clones = Object.FindObjectsOfType<BoxCollider>().Where(c => c.gameObject != spawner).ToList();
            Assert.Equal(3, clones.Count);
            // Clones carry the BoxCollider but not FS_AddSome, so only the original spawns and the
            // count grows by one per second instead of doubling.
            Assert.All(clones, c => Assert.Null(c.GetComponent<FS_AddSome>()));
            Assert.Single(Object.FindObjectsOfType<FS_AddSome>());
        }

        [Fact]
        public void EnableAndDisableCallbacksFollowTheObjectsActiveState()
        {
            var calls = new List<string>();
            var parent = new GameObject("parent");
            var item = new GameObject("item").AddComponent<ItemEnableEvenHandler>();
            item.transform.SetParent(parent.transform);
            item.Init(() => calls.Add("enable"), () => calls.Add("disable"));

            // Trace: the parent going inactive fires "disable"; the item going inactive while its
            // parent is already off fires nothing; the parent coming back fires nothing because
            // the item is still off; the item going active fires "enable"; destroying the parent
            // fires "disable".
            parent.SetActive(false);
            item.gameObject.SetActive(false);
            parent.SetActive(true);
            item.gameObject.SetActive(true);
            Object.Destroy(parent);
            Player.Frame();

            Assert.Equal(new[] { "disable", "enable", "disable" }, calls);
            // Unity's bool conversion turns false once the item has been destroyed with its parent
            // at the end of the frame.
            Assert.False(item);
        }

        [Fact]
        public void BroadcastReachesTheReceiverOnAChildOnTheFirstFrame()
        {
            var sender = new GameObject("sender").AddComponent<TestSendMessage>();
            var child = new GameObject("child").AddComponent<TestRecMessage>();
            child.transform.SetParent(sender.transform);

            Assert.Empty(logs);
            // The broadcast is sent on the first frame, not at creation, and the child's receiver
            // logs exactly one line.
            Player.Frame();
            Assert.Equal(new[] { "child    1" }, logs);
        }

        [Fact]
        public void PressingTheObjectGrowsItAndLettingGoShrinksItBack()
        {
            var piece = new GameObject("piece").AddComponent<SODragObjectBase>();
            piece.transform.localScale = Vector3.one * 2f;
            Player.Frame();

            float during = 0f;
            // The drag spans 30 pixels in 10 steps, and a frame runs at each step so the press
            // scaling can advance while the finger is still down.
            Pointer.Drag(piece.gameObject, new Vector2(30, 0), 10, () => { Player.Frame(); during = piece.transform.localScale.x; });
            // Held, the piece is more than 10% above its starting scale of 2.
            Assert.True(during > 2.2f, "scaled up while held: " + during);
            Player.Seconds(0.6f);
            // Within 0.6 seconds of release the scale is back at 2 to three decimals.
            Assert.Equal(2f, piece.transform.localScale.x, 3);
        }

        [Fact]
        public void NeckTurnsTowardsTheCameraFromItsPlaceUnderARotatedParent()
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var body = new GameObject("body");
            body.transform.position = new Vector3(5, 0, 0);
            body.transform.rotation = Quaternion.Euler(0, 90, 0);
            body.transform.localScale = Vector3.one * 2f;
            var neck = new GameObject("neck").transform;
            neck.SetParent(body.transform, false);
            neck.localPosition = new Vector3(1, 0, 0);
            // Worked numbers: the 90° yaw sends local (1,0,0) to world (0,0,-1), the scale of 2
            // makes that (0,0,-2), and adding the parent's (5,0,0) gives (5,0,-2).
            Assert.True(Vector3.Distance(new Vector3(5, 0, -2), neck.position) < 1E-4f);

            var facing = body.AddComponent<FacingCamera>();
            // neckTransform is a private instance field, so it is set through reflection.
            typeof(FacingCamera).GetField("neckTransform", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(facing, neck);
            // Relative to the neck at (5,0,-2) the camera is 10 along world +x and 3 up; under the
            // 90° yaw, world +x is the parent's local +z.
            cam.transform.position = new Vector3(15, 3, -2);
            Player.Frame();
            Assert.True(Quaternion.Angle(Quaternion.Euler(90, 0, 0), neck.localRotation) < 0.1f);

            // This time the offset is 10 along world -z, which is the parent's local +x, and the
            // expected local rotation is identity.
            cam.transform.position = new Vector3(5, 3, -12);
            Player.Frame();
            Assert.True(Quaternion.Angle(Quaternion.identity, neck.localRotation) < 0.1f);
        }

        [Fact]
        public void PlayFillsTheSceneReferencesWithMadeObjectsElsePlaceholders()
        {
            // "make Heart Image" creates a Heart object with an Image; Points has no line, so it
            // stays an empty array.
            var bird = (BirdCtrl)Play.Host.Start("BirdCtrl", new[] { "make Heart Image" });
            Assert.Equal("Heart", bird.Heart.name);
            Assert.NotNull(bird.Heart.GetComponent<Image>());
            Assert.Empty(bird.Points);

            // With no lines at all, the private neck field still gets an object, named after the
            // field itself.
            var facing = Play.Host.Start("FacingCamera", new string[0]);
            var neck = (Transform)typeof(FacingCamera).GetField("neckTransform", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(facing);
            Assert.Equal("neckTransform", neck.name);
        }
    }
}
