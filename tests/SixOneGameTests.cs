/*
 * Runs each SixOne mini-game from its start to its end with scripted input. Some games run from
 * play files. Others are built object by object: test code places points, colliders, placeholder
 * prefabs and UI items where the scenes would hold them. Milestones are read from Debug log lines,
 * which the constructor collects into logs, and from flags and progress fills. Swipe, DragTo and
 * Pointer.Drag give input over frames, and Scene.Until waits, frame by frame, for each state the
 * flow should reach.
 */
using System.Collections.Generic;
using System.Linq;
using Talmenix.AlveDex.LittleGame.SixOneGame;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The SixOne games, each from its start to its end on good input, in the objects their scenes would hold.</summary>
    public class SixOneGameTests
    {
        /// <summary>
        /// Every Debug log text for this test instance. Milestones are found by exact message, for
        /// example "接到球了" for each catch.
        /// </summary>
        readonly List<string> logs = new List<string>();

        public SixOneGameTests()
        {
            Player.Reset();
            Debug.Logged += (text, type) => logs.Add(text);
        }

        static Camera MainCamera(Vector3 position, Vector3 euler)
        {
            // The MainCamera tag makes Camera.main return this camera.
            var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            cam.transform.position = position;
            cam.transform.eulerAngles = euler;
            return cam;
        }

        [Fact]
        public void CatchBallMissesOneThenTwentyCatchesFinishTheRound()
        {
            var manager = Scene.Play<CatchBallManager>("@catchball.txt", "frames 1", "call CatchBallManager.StartCurrentGame");
            var qi = manager.qiControl;
            // Up to 12 seconds are allowed for the first ball to land and show the miss effect.
            Assert.True(Scene.Until(() => manager.QiMissBallEffect.activeSelf, 12f), "the first ball lands far from Qiqi and is missed");

            // from then on the child taps each landing ring as soon as it shows
            Vector3 ring = manager.objGuangQuan.transform.position;
            // The condition runs every frame. When the landing ring has moved, it records the new
            // spot and clicks the ring, unless the ring's x is at or below −5. It ends when the
            // completion line is logged, or after 200 seconds.
            bool finished = Scene.Until(() =>
            {
                if (manager.objGuangQuan.transform.position != ring)
                {
                    ring = manager.objGuangQuan.transform.position;
                    if (ring.x > -5f) Play.Host.Act("click objGuangQuan");
                }
                return logs.Contains("游戏完成，触发完成反馈");
            }, 200f);

            Assert.True(finished, "twenty catches finish the round; caught " + logs.Count(l => l == "接到球了"));
            Assert.Equal(20, logs.Count(l => l == "接到球了"));
            // The progress fill ends at 20/21, about 0.9524, and not at 1.
            Assert.Equal(20f / 21f, manager.uiManager.imageProgerss.fillAmount, 4);
            Assert.False(qi.gameObject.activeSelf);
            Player.Seconds(1f);
            Assert.True(manager.endAnimator.gameObject.activeSelf);
            Assert.Equal(1f, Camera.main.transform.position.y, 3);
        }
    
        /// <summary>
        /// Press at from in one frame, hold at to for frames − 1 frames, then release in one more
        /// frame. For example, 11 gives 1 + 10 + 1 = 12 frames.
        /// </summary>
        static void Swipe(Vector2 from, Vector2 to, int frames)
        {
            Input.SetMouse(from);
            Input.PressMouse(0);
            Player.Frame();
            Input.SetMouse(to);
            Player.Frames(frames - 1);
            Input.ReleaseMouse(0);
            Player.Frame();
        }

        [Fact]
        public void ThrowBallCountsHitsOnGuoShowsAMissAndEndsAfterTheLastHit()
        {
            var manager = Scene.Play<ThrowBallManager>("@throwball.txt", "frames 5");
            var balls = manager.ballManager;
            Assert.True(Scene.Until(() => balls.isBallShow, 2f));
            // a swipe to the side misses: the ball lands beside Guo
            Swipe(new Vector2(600, 100), new Vector2(1200, 200), 12);
            Assert.True(Scene.Until(() => balls.BallFail.activeSelf, 2f), "the miss is shown");
            // The miss leaves the progress at zero.
            Assert.Equal(0f, manager.uiManager.imageProgerss.fillAmount);

            for (int hit = 1; hit <= 3; hit++)
            {
                Assert.True(Scene.Until(() => balls.isBallShow, 5f), "a new ball comes in");
                if (hit == 1)
                {
                    // a swipe downward is refused, and the idle time after it does not count in the next swipe
                    Swipe(new Vector2(600, 700), new Vector2(600, 100), 3);
                    Player.Seconds(2f);
                }
                // 600 px up, held for 12 frames (0.4 s): 1500 px/s gives 5 units, straight at Guo
                Swipe(new Vector2(600, 100), new Vector2(600, 700), 11);
                // _scale reads 5 after the upward swipe.
                Assert.Equal(5f, balls._scale, 3);
                Assert.True(Scene.Until(() => balls.BallSuccess.activeSelf, 2f), "hit " + hit);
                // The fill rises by a third for each hit: 1/3, 2/3, then 1.
                Assert.Equal(hit / 3f, manager.uiManager.imageProgerss.fillAmount, 4);
                Player.Seconds(1.6f);
            }
            Assert.True(Scene.Until(() => manager.endEffect.activeSelf, 3f));
            Assert.Contains("游戏完成，触发完成反馈", logs);
        }
    
        static Vector2 Screen(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

        /// <summary>A drag of the tool from where it stands to the world point; hold: frames run at each of the last steps.</summary>
        static void DragTo(Component tool, Vector3 world, int steps = 10, int hold = 1)
        {
            // The callback runs hold frames on each of the last three steps and one frame on the
            // others. For example, with steps 10 and hold 40, steps 7, 8 and 9 run 40 frames each.
            // The extra frame after the drag lets the release be handled.
            Pointer.Drag(tool.gameObject, Screen(world) - Screen(tool.transform.position), steps, i => Player.Frames(i >= steps - 3 ? hold : 1));
            Player.Frame();
        }

        [Fact]
        public void WoundCareTakesFiveSplintersThenCottonDropsAndBandage()
        {
            var manager = Scene.Start<CureCutManager>("NieZi CureCutNieControl", "MianHua CureCutMianControl", "HongYaoShui CureCutYaoControl",
                "BangDi CureCutBangDiControl", "CatchBallCameraManager CatchBallCameraManager");
            // A camera at height 10, turned 90 degrees about x, looks straight down onto the y = 0
            // plane, where every tool and target is placed.
            var cam = MainCamera(new Vector3(0, 10, 0), new Vector3(90, 0, 0));
            var cameras = Object.FindObjectOfType<CatchBallCameraManager>();
            cameras.MainCaemra = cam;
            cameras.UpCamera = cam;
            var wound = new GameObject("伤口").AddComponent<BoxCollider>();
            wound.size = new Vector3(1.2f, 0.1f, 1.2f);
            // The five splinters lie in a row at z = 2 with x from −1.5 to 1.5, in steps of 0.75.
            // Each has a small collider for the tweezers to hit.
            manager.muxieParent = new[] { new GameObject("left").transform, new GameObject("right").transform };
            for (int i = 0; i < 5; i++)
            {
                manager.muxie[i] = new GameObject("muxie").transform;
                manager.muxie[i].position = new Vector3(-1.5f + 0.75f * i, 0, 2f);
                manager.muxie[i].gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.1f, 0.3f);
            }
            var nie = manager.NieZi.GetComponent<CureCutNieControl>();
            var plate = manager.PanZi;
            // The plate's trigger collider is the drop target for a splinter held by the tweezers.
            var dish = Scene.Child(plate, "Trigger", Vector3.zero).gameObject.AddComponent<BoxCollider>();
            dish.size = new Vector3(1f, 0.1f, 1f);
            for (int i = 0; i < 5; i++) nie.muEndPont[i] = Scene.Child(plate, "point" + i, Vector3.zero);
            // Each tool's start point is 4 units behind its end point on z, so the tool has a way
            // to travel in.
            void Place(Transform init, Transform end, Vector3 rest) { init.position = rest + new Vector3(0, 0, -4); end.position = rest; }
            Place(manager.NieZiInitPoint, manager.NieZiEndPoint, new Vector3(-3, 0, -2));
            Place(manager.PanZiInitPoint, manager.PanZiEndPoint, new Vector3(3, 0, -2));
            Place(manager.MianHuaInitPoint, manager.MianHuaEndPoint, new Vector3(-3, 0, -2));
            Place(manager.HongYaoShuiInitPoint, manager.HongYaoShuiEndPoint, new Vector3(-3, 0, -2));
            Place(manager.BangDiInitPoint, manager.BangDiEndPoint, new Vector3(-3, 0, -2));
            manager.BangDiFallPoint.position = Vector3.zero;
            nie.endPoint = manager.NieZiEndPoint;
            manager.MianHua.GetComponent<CureCutMianControl>().endPoint = manager.MianHuaEndPoint;
            var yao = manager.HongYaoShui.GetComponent<CureCutYaoControl>();
            yao.endPoint = manager.HongYaoShuiEndPoint;
            manager.BangDi.GetComponent<CureCutBangDiControl>().endPoint = manager.BangDiEndPoint;
            nie.Head = nie.transform;
            yao.head = yao.transform;

            Player.Frame();
            // InitData starts the flow once all the points and colliders are set.
            manager.InitData();
            for (int i = 0; i < 5; i++)
            {
                Assert.True(Scene.Until(() => nie._isCanDrag && !nie._isCatch, 3f), "the tweezers are ready for splinter " + (i + 1));
                DragTo(nie, manager.muxie[i].position);
                Assert.True(nie._isCatch, "splinter " + (i + 1) + " is taken");
                DragTo(nie, manager.PanZiEndPoint.position);
            }
            // Each splinter dropped on the plate shows up as a child whose name starts with "Got";
            // all five must be there.
            Assert.Equal(5, plate.GetComponentsInChildren<Transform>(true).Count(t => t.name.StartsWith("Got")));

            var cotton = manager.MianHua.GetComponent<CureCutMianControl>();
            Assert.True(Scene.Until(() => cotton._isCanDrag, 4f), "the cotton comes in");
            DragTo(cotton, Vector3.zero);
            // After the cotton reaches the wound, a 40-step rub of a few pixels sets the wound
            // material's _FirstStep to 1.
            Pointer.Drag(cotton.gameObject, new Vector2(3, 3), 40, () => Player.Frame());
            Assert.Equal(1f, manager.shangkouMeshRender.material.GetFloat("_FirstStep"));

            Assert.True(Scene.Until(() => yao._isCanDrag, 5f), "the dropper comes in");
            // The dropper is held over the wound, 40 frames on each of its last three steps, which
            // sets _SecondStep to 1.
            DragTo(yao, Vector3.zero, 10, 40);
            Player.Frame();
            Assert.Equal(1f, manager.shangkouMeshRender.material.GetFloat("_SecondStep"));

            var bandage = manager.BangDi.GetComponent<CureCutBangDiControl>();
            Assert.True(Scene.Until(() => bandage._isCanDrag, 4f), "the bandage comes in");
            DragTo(bandage, Vector3.zero);
            Assert.True(Scene.Until(() => logs.Contains("反馈时间结束，全黑遮罩，跳出互动"), 10f), "the round ends");
            // The bandage's first blend shape is above 130 once the round ends.
            Assert.True(manager.bangdiMeshRender.GetBlendShapeWeight(0) > 130f);
        }
    
        /// <summary>
        /// The points are root transforms at the given positions, since Scene.Child gets a null
        /// parent.
        /// </summary>
        static Transform[] Points(string name, int count, System.Func<int, Vector3> at)
        {
            return Enumerable.Range(0, count).Select(i => Scene.Child(null, name + i, at(i))).ToArray();
        }

        static GameObject[] Prefabs(string name, int count)
        {
            return Enumerable.Range(0, count).Select(i => Placeholder.Prefab(name + i)).ToArray();
        }

        /// <summary>
        /// Each item is a UI child of the bar, stacked 60 px apart from y = 375: item 0 at 375,
        /// item 1 at 315, and so on. Its public IconTransform field is set through reflection to a
        /// child Image.
        /// </summary>
        static T[] Items<T>(Transform bar, int count) where T : ScrollItemBase
        {
            return Enumerable.Range(0, count).Select(i =>
            {
                var item = new GameObject("item" + i, typeof(RectTransform)).AddComponent<T>();
                item.transform.SetParent(bar, false);
                item.transform.position = new Vector3(100, 375 - 60 * i, 0);
                var icon = new GameObject("icon", typeof(RectTransform), typeof(UnityEngine.UI.Image)).transform;
                icon.SetParent(item.transform, false);
                typeof(T).GetField("IconTransform").SetValue(item, icon);
                return item;
            }).ToArray();
        }

        [Fact]
        public void ShavedIceFillsFourBowlsThenDressesEachWithSyrupSlicesAndAStraw()
        {
            var manager = Scene.Start<MakeIceManager>("objUI_GuoJiang MakeIceScrollUIJuice", "objUI_GuoPian MakeIceScrollUIPian",
                "objUI_ZhuangShi MakeIceScrollUIXiGuan", "trans_BingKuaiWan MakeIceBowControl", "MakeIceCameraManager MakeIceCameraManager");
            var cam = MainCamera(new Vector3(0, 10, 0), new Vector3(90, 0, 0));
            var cameras = Object.FindObjectOfType<MakeIceCameraManager>();
            // Every Camera field of the camera manager is moved to the main camera's pose, so rays
            // from any of them hit the same world.
            foreach (var f in typeof(MakeIceCameraManager).GetFields().Where(f => f.FieldType == typeof(Camera)))
                ((Camera)f.GetValue(cameras)).transform.SetPositionAndRotation(cam.transform.position, cam.transform.rotation);
            cameras.MainCaemra = cam;

            var baobing = manager.baobingControl;
            var bowl = baobing.trans_BingKuaiWan.GetComponent<MakeIceBowControl>();
            bowl.IceAllEffect.AddComponent<ParticleSystem>();
            bowl.oriPoint.position = new Vector3(-3, 0, 0);
            baobing.BingKuaiWanEndPoint.position = new Vector3(-3, 0, 0);
            bowl.pullPint.position = bowl.outPoint.position = new Vector3(0, 0, 2);
            new GameObject("碎冰机").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 2);
            // All four finished-bowl points share one spot, and the shaved ice starts hidden.
            baobing.trans_ChengBingWans = Points("wan", 4, i => new Vector3(3, 0, -3));
            baobing.trans_Ice = Points("ice", 4, i => Vector3.zero);
            foreach (var ice in baobing.trans_Ice) ice.gameObject.SetActive(false);
            baobing.iceEffects = Points("iceEffect", 4, i => Vector3.zero).Select(t => t.gameObject).ToArray();
            baobing.trans_ShowPoint = Points("show", 4, i => new Vector3(i, 0, -4));
            var machine = baobing.machineControl;
            var crank = machine.rotateBaseObj;
            crank.transform.position = new Vector3(0, 0, 1);

            var guojiang = manager.guojiangControl;
            guojiang.trans_Wan = Points("bowl", 4, i => new Vector3(-4, 0, 3));
            guojiang.wanEndPoint.position = new Vector3(0, 0, 3);
            new GameObject("冰").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 3);
            guojiang.ShowPoint = Points("table", 4, i => new Vector3(i, 0, 4));
            guojiang.guojiangEffect = Prefabs("syrupEffect", 6);
            guojiang.GuoJiang.AddComponent<MeshRenderer>();
            guojiang.GuoPians = Prefabs("slice", 10);
            guojiang.guoPianInitPoints = Points("slicePoint", 10, i => Vector3.zero);
            foreach (var p in guojiang.guoPianInitPoints) Scene.Child(p, "on", new Vector3(0, 0.1f, 3));
            guojiang.objGuoPianUIModels = Prefabs("sliceModel", 10);
            guojiang.XiGuan = Prefabs("straw", 5);
            guojiang.xiguanUIModels = Prefabs("strawModel", 5);
            var juice = guojiang.objUI_GuoJiang.GetComponent<MakeIceScrollUIJuice>();
            var slices = guojiang.objUI_GuoPian.GetComponent<MakeIceScrollUIPian>();
            var straws = guojiang.objUI_ZhuangShi.GetComponent<MakeIceScrollUIXiGuan>();
            juice.items = Items<MakeIceScrollItemJuice>(juice.transform, 6);
            slices.items = Items<MakeIceScrollItemPian>(slices.transform, 10);
            straws.items = Items<MakeIceScrollItemXiGuan>(straws.transform, 5);
            // The three bars start hidden; the flow shows each one when its step comes.
            foreach (var bar in new Component[] { juice, slices, straws }) bar.gameObject.SetActive(false);

            Player.Frame();
            Assert.True(Scene.Until(() => Vector3.Distance(bowl.transform.position, new Vector3(-3, 0, 0)) < 0.01f, 2f), "the ice bowl comes in");
            bowl.gameObject.AddComponent<BoxCollider>(); // the dropped bowl's own collider is hit before the crusher's
            DragTo(bowl, new Vector3(0, 0, 2));
            Player.Seconds(0.5f);
            Assert.Equal(new Vector3(0, 0, 2), bowl.transform.position);
            Assert.True(Scene.Until(() => machine.isCanRotate && machine.isIceActive, 5f), "the crank is ready after the pour");

            // the child turns the crank clockwise in quarter turns; 720 degrees fill a bowl
            Vector2 top = Screen(crank.transform.position), right = Screen(new Vector3(1, 0, 0));
            int turns = 0;
            while (!logs.Contains("刨冰结束，展示刨冰") && turns < 60)
            {
                // Each quarter-turn drag waits for the ice to be active. The loop stops if the ice
                // doesn't become active within two seconds, or after 60 drags.
                if (!Scene.Until(() => machine.isIceActive, 2f)) break;
                Pointer.Drag(crank.gameObject, right - top, 6, () => Player.Frame());
                turns++;
            }
            Assert.Contains("刨冰结束，展示刨冰", logs);
            // Full ice stands at a y scale of 0.45 + 0.55 = 1.
            Assert.All(baobing.trans_Ice, ice => Assert.Equal(0.45f + 0.55f, ice.localScale.y, 3));

            for (int b = 0; b < 4; b++)
            {
                Assert.True(Scene.Until(() => juice.gameObject.activeSelf, 10f), "the syrup bar shows for bowl " + (b + 1));
                Player.Seconds(1.6f);
                var item = juice.items[0];
                // Item positions are taken as screen points, so the drag vector runs from the item
                // to the screen point of (0, 0, 3), where the 冰 collider stands.
                Pointer.Drag(item.gameObject, Screen(new Vector3(0, 0, 3)) - (Vector2)item.transform.position, 8, () => Player.Frame());
                Assert.True(Scene.Until(() => slices.gameObject.activeSelf, 6f), "syrup poured on bowl " + (b + 1));
                Player.Seconds(1.6f);
                var slice = slices.items[0];
                Pointer.Drag(slice.gameObject, Screen(new Vector3(0, 0, 3)) - (Vector2)slice.transform.position, 8, () => Player.Frame());
                Assert.True(Scene.Until(() => straws.gameObject.activeSelf, 4f), "slices on bowl " + (b + 1));
                Player.Seconds(1.6f);
                var straw = straws.items[0];
                Pointer.Drag(straw.gameObject, Screen(new Vector3(0, 0, 3)) - (Vector2)straw.transform.position, 8, () => Player.Frame());
                Assert.True(Scene.Until(() => !straws.gameObject.activeSelf, 4f), "straw in bowl " + (b + 1));
                // Syrup, slices and straw leave three children on each dressed bowl.
                Assert.Equal(3, guojiang.trans_Wan[b].childCount);
            }
            Assert.True(Scene.Until(() => logs.Contains("全部展示结束！"), 4f));
            Assert.True(guojiang.showEffect.activeSelf);
        }
    
        [Fact]
        public void TipsShowInTurnEveryHalfSecondThenStartAgain()
        {
            var tips = Enumerable.Range(0, 3).Select(i => new GameObject("tip" + i)).ToArray();
            foreach (var t in tips) t.SetActive(false);
            var control = new GameObject("tips");
            control.SetActive(false);
            control.AddComponent<SOUITipControl>().objTip = tips;
            // The control is enabled only after its tips are set, so it starts with them. One tip
            // shows at once, another every 0.5 s; after all three show they all hide, and then the
            // cycle starts again.
            control.SetActive(true);

            int Shown() { return tips.Count(t => t.activeSelf); }
            Assert.Equal(1, Shown());
            Player.Seconds(0.55f);
            Assert.Equal(2, Shown());
            Player.Seconds(0.5f);
            Assert.Equal(3, Shown());
            Player.Seconds(0.5f);
            Assert.Equal(0, Shown());
            Player.Seconds(0.5f);
            Assert.Equal(1, Shown());
        }

        [Fact]
        public void TheDebugWindowShowsTheLastElevenLines()
        {
            for (int i = 1; i <= 13; i++) HelperSingleton<Talmenix.AlveDex.LittleGame.WindowDebug>.Instance.WinDebug("line" + i);
            Player.Frames(2);
            var shown = Player.Labels.Single().TrimEnd('\n').Split('\n');
            // After 13 lines, the window keeps the last eleven: line3 to line13.
            Assert.Equal(Enumerable.Range(3, 11).Select(i => "line" + i), shown);
        }

        [Fact]
        public void TheSignFacesTheCamera()
        {
            MainCamera(new Vector3(0, 0, -10), Vector3.zero);
            var sign = new GameObject("sign").AddComponent<Talmenix.AlveDex.LittleGame.LookAtCamera>();
            sign.transform.position = new Vector3(10, 0, 0);
            Player.Frame();
            // The sign at (10, 0, 0) faces the camera at (0, 0, −10) when its forward is along
            // (−10, 0, −10), the vector from the sign to the camera, within 0.1 degrees.
            Assert.True(Vector3.Angle(sign.transform.forward, new Vector3(-10, 0, -10)) < 0.1f);
        }
    }
}
