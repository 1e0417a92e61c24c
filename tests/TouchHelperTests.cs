/*
 * Exercises four behaviours through the test player loop: a tapped ring plays its particle system
 * and then ignores taps for three seconds; a dragged list item relays its drag callbacks to its
 * parent and fires its own end event only over an opaque target carrying its raycast tag; a
 * position tween reaches its target and removes itself; a carving board paints only its opaque
 * pixels and logs once most of them are covered. Each fact builds its own scene after the
 * constructor resets the player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The swim ring's tap, the drag relay and the position tween.</summary>
    public class TouchHelperTests
    {
        /// <summary>
        /// xUnit builds a fresh instance for every fact, so the reset runs before each test rather
        /// than once per class.
        /// </summary>
        public TouchHelperTests()
        {
            Player.Reset();
        }

        /// <summary>
        /// Begin, drag and end callbacks all add to one counter, so the handed total counts both
        /// ends of the relayed drag.
        /// </summary>
        class ParentDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
        {
            public int drags;
            public void OnBeginDrag(PointerEventData eventData) { drags++; }
            public void OnDrag(PointerEventData eventData) { drags++; }
            public void OnEndDrag(PointerEventData eventData) { drags++; }
        }

        [Fact]
        public void TheSwimRingPlaysOnATapAndRestsThreeSeconds()
        {
            // The camera sits ten units back on z, which puts the ring at the origin in front of
            // it for the taps.
            new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            var ring = new GameObject("游泳圈", typeof(BoxCollider), typeof(Animator));
            var particle = new GameObject("水花").AddComponent<ParticleSystem>();
            // The ring is inactive while the component is added, so the particle field is set
            // before the component's Awake and OnEnable run on activation.
            ring.SetActive(false);
            ring.AddComponent<ClickYouYongQuanSelete>().particle = particle;
            ring.SetActive(true);
            // One frame lets the component's Start run before the first tap.
            Player.Frame();
            Scene.Tap(Vector3.zero);
            Assert.True(particle.isPlaying);
            // Stopping the particle and tapping again inside the rest period shows that the second
            // tap is ignored rather than replayed.
            particle.Stop();
            Scene.Tap(Vector3.zero);
            Assert.False(particle.isPlaying);
            Player.Seconds(3f);
            Scene.Tap(Vector3.zero);
            Assert.True(particle.isPlaying);
        }

        /// <summary>A list item dragged onto a target of its tag on the canvas; the target's alpha check adds the canvas's
        /// alpha raycaster. The item's events fire where the raycast finds the target.</summary>
        static (int ends, int handed, bool interactableWhileDragging, bool interactableAfter) DragOnto(float targetAlpha)
        {
            // The target is placed 50 units to the right, where the drag ends, and its tag matches
            // the item's raycastTag; the invariant culture keeps the alpha's decimal point from
            // becoming a comma under other locales.
            var trigger = Scene.Play<DragEventTrigger>("make 画布 RectTransform Canvas", "make 画布/列表 RectTransform",
                "make 画布/列表/项 RectTransform UnityEngine.UI.Image UnityEngine.UI.Button DragEventTrigger", "set 项.raycastTag 靶子",
                "make 画布/靶 RectTransform UnityEngine.UI.Image AlphaCheck", "set 靶.tag 靶子", "set 靶.localPosition 50,0,0",
                "set 靶.color 1,1,1," + targetAlpha.ToString(System.Globalization.CultureInfo.InvariantCulture), "frames 1");
            var parent = GameObject.Find("列表").AddComponent<ParentDrag>();
            var button = trigger.GetComponent<Button>();
            int ends = 0;
            bool whileDragging = true;
            // Starts as true, so a run in which onDrag never fires still reads as interactable.
            trigger.onDrag.AddListener(e => whileDragging = button.interactable);
            trigger.onEndDrag.AddListener(e => ends++);
            Play.Host.Act("drag 项 50,0");
            return (ends, parent.drags, whileDragging, button.interactable);
        }

        [Fact]
        public void ADragIsHandedToTheParentAndItsEventsFireOverAnOpaqueTargetOnly()
        {
            var opaque = DragOnto(1f);
            // The parent receives every relayed callback of this 50-unit drag, twelve in all.
            Assert.Equal(12, opaque.handed);
            Assert.Equal(1, opaque.ends);
            Assert.False(opaque.interactableWhileDragging);
            Assert.True(opaque.interactableAfter);
            // A fully transparent target fails the alpha check, so the item's end event never
            // fires.
            Assert.Equal(0, DragOnto(0f).ends);
        }

        [Fact]
        public void AnObjectTweensToItsTargetAndThenLetsGo()
        {
            var ball = new GameObject("球");
            var tween = ball.AddComponent<PositionAnimation>();
            tween.StartAnimating(new Vector3(10, 0, 0), 1f, PositionAnimation.AnimationType.Linear);
            Player.Seconds(0.5f);
            // Linear over one second gives 10 × 0.5 = 5; precision 0 compares whole numbers, so a
            // frame step that overshoots slightly still passes.
            Assert.Equal(5f, ball.transform.position.x, 0);
            // The total of 1.1 seconds runs past the duration, so the position lands exactly on
            // the target and the component has removed itself.
            Player.Seconds(0.6f);
            Assert.Equal(10f, ball.transform.position.x);
            Assert.Null(ball.GetComponent<PositionAnimation>());

            // With the usual cubic ease-out, 1-(1-t)^3, t = 0.5 covers 0.875 of the 10 units and
            // leaves x near 1.25, while a linear tween would still be at 5.
            ball.AddComponent<PositionAnimation>().StartAnimating(Vector3.zero, 1f, PositionAnimation.AnimationType.CubicEaseOut);
            Player.Seconds(0.5f);
            Assert.True(ball.transform.position.x < 2f, "ease-out covers most of the way in the first half");
        }

        [Fact]
        public void TheCarvingPaintsOnlyTheSolidPartAndTellsWhenMostOfItIsDone()
        {
            var texture = new Texture2D(16, 16);
            // Pixels are row-major, so i % 16 is the column: columns 0–7 are opaque and 8–15
            // transparent, which gives 128 solid pixels.
            texture.SetPixels(Enumerable.Range(0, 256).Select(i => i % 16 < 8 ? new Color(0, 0, 0, 1) : new Color(0, 0, 0, 0)).ToArray());
            var board = new GameObject("Quad", typeof(MeshFilter), typeof(MeshRenderer));
            board.GetComponent<MeshRenderer>().material = new Material(Shader.Find("Standard")) { mainTexture = texture };
            var carve = board.AddComponent<TestPaint>();
            var logs = new System.Collections.Generic.List<string>();
            Debug.Logged += (text, type) => logs.Add(text);
            // The first frame lets the component start and log its count, which matches the 128
            // opaque pixels.
            Player.Frame();
            Assert.Contains("颜色个数128", logs);
            Assert.True(carve.CanDraw(new Vector2(3, 3)));
            Assert.False(carve.CanDraw(new Vector2(12, 3)));

            // One stroke across row 8 whitens the opaque side and leaves the transparent side
            // untouched, but it covers too little to finish.
            carve.Paint(new Vector2(0, 8), new Vector2(15, 8), Color.white, 2, Color.clear);
            Assert.Equal(Color.white, carve._mainTex.GetPixel(4, 8));
            Assert.Equal(0f, carve._mainTex.GetPixel(12, 8).a);
            Assert.DoesNotContain(logs, l => l.StartsWith("你已经刻好啦"));
            // Six strokes over the solid half, at rows 0, 3, 6, 9, 12 and 15, are enough to reach
            // the completion log where the single row was not.
            for (int y = 0; y < 16; y += 3)
                carve.Paint(new Vector2(0, y), new Vector2(7, y), Color.white, 2, Color.clear);
            Assert.Contains(logs, l => l.StartsWith("你已经刻好啦"));
        }
    }
}
