/*
 * Builds a one-part tracing scene in code, then drags its handle and checks how far the handle has
 * travelled along the path. The path runs (100,100) → (300,100) → (300,300), two 200-unit legs. A
 * backward drag leaves lengthSum at 0, a drag along each leg adds 200, and covering the full 400
 * ends the part. That last part then invokes CompleCallBack, clears Manager.isMoveBig and leaves a
 * mesh on the line renderer.
 */
using System.Collections.Generic;
using System.Linq;
using Talmenix.Alvedex;
using Talmenix.Alvedex.Buwawa;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>Tracing a part along its path: the handle follows forward drags only, and the last part calls back.</summary>
    public class TracingTests
    {
        public TracingTests()
        {
            Player.Reset();
        }

        /// <summary>
        /// With worldPositionStays false, the given position is taken relative to the parent.
        /// </summary>
        static RectTransform Rect(string name, Transform parent, Vector2 at)
        {
            var rect = new GameObject(name, typeof(RectTransform)).GetComponent<RectTransform>();
            rect.SetParent(parent, false);
            rect.localPosition = at;
            return rect;
        }

        [Fact]
        public void DragsAlongThePathFillItForwardOnlyAndTheLastPartCallsBack()
        {
            AssetBundleLoader.Main.LoadAssetBundle("布娃娃", null);
            new GameObject("布娃娃").AddComponent<Manager>().isMoveBig = true;
            var eye = new GameObject("UI Camera").AddComponent<Camera>();
            // Half-height equal to half the screen height, centred on the screen, maps one world
            // unit to one pixel with the origin at the bottom-left corner.
            eye.orthographic = true;
            eye.orthographicSize = Screen.height / 2f;
            eye.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -10);
            var canvas = new GameObject("Canvas", typeof(RectTransform)).AddComponent<CanvasScaler>();
            // A reference resolution equal to the screen keeps the canvas scale at 1, so path
            // distances stay in pixels.
            canvas.referenceResolution = new Vector2(Screen.width, Screen.height);

            var system = new GameObject("描线").AddComponent<WriteWordSystem>();
            // The system stays inactive until every field is set, so its Awake and OnEnable see a
            // complete setup when it is reactivated.
            system.gameObject.SetActive(false);
            var part = Rect("部分", canvas.transform, Vector2.zero);
            var path = new GameObject("笔画").AddComponent<WriteWordPath>();
            path.transform.SetParent(part, false);
            // The legs are (300-100) = 200 along x and then 200 along y, 400 in total.
            path.Paths = new[] { new Vector2(100, 100), new Vector2(300, 100), new Vector2(300, 300) }.Select((p, i) => Rect("点" + i, canvas.transform, p)).ToList();
            path.Line = Rect("线", canvas.transform, Vector2.zero).gameObject;
            path.Line.AddComponent<AutoCustomLineMeshRenderer>();
            system.parts = new List<RectTransform> { part };
            system.Paths = new List<WriteWordPath>();
            system.WordImage = new GameObject("字", typeof(RectTransform)).AddComponent<Image>();
            system.image = Enumerable.Range(0, 2).Select(i =>
            {
                var hint = new GameObject("提示" + i, typeof(RectTransform)).AddComponent<Image>();
                for (int k = 0; k < 3; k++) Rect("箭头" + k, hint.transform, Vector2.zero);
                return hint;
            }).ToArray();
            system.clothesPos = new GameObject("衣服").transform;
            var handle = Rect("手柄", canvas.transform, Vector2.zero).gameObject.AddComponent<WriteWordDragHandle>();
            handle.uiCamera = eye;
            handle.points = new List<RectTransform>();
            var cut = new GameObject("裁剪").AddComponent<CutCloth>();
            cut.daoju = new[] { new GameObject("画笔").transform, new GameObject("剪刀").transform };
            cut.hitObject = cut.daoju[0];
            handle.cutCloth = cut;
            system.DragHandle = handle;
            bool done = false;
            system.CompleCallBack = () => done = true;
            system.gameObject.SetActive(true);
            Player.Frame();

            system.Init(1);
            Player.Frame();
            // A 100-unit drag against the path direction, in five frame steps, adds nothing to
            // lengthSum.
            Pointer.Drag(handle.gameObject, new Vector2(-100, 0), 5, Player.Frame);
            Assert.Equal(0f, handle.lengthSum);
            Pointer.Drag(handle.gameObject, new Vector2(200, 0), 10, Player.Frame);
            // Precision 1 allows for the rounding left by the ten frame steps.
            Assert.Equal(200f, handle.lengthSum, 1);
            Player.Seconds(1f);
            Pointer.Drag(handle.gameObject, new Vector2(0, 200), 10, Player.Frame);
            // 400 is the whole path length, which completes the only part.
            Assert.Equal(400f, handle.lengthSum, 1);
            // Polls for up to two seconds for the completion callback.
            Assert.True(Scene.Until(() => done, 2f), "the last part calls back");
            Assert.False(Manager.Instance.isMoveBig);
            Assert.NotEmpty(AutoCustomLineMeshRenderer.mesh);
        }
    }
}
