using System.Collections.Generic;
using System.IO;
using System.Linq;
using TransformInformation = Talmenix.AlveDex.LittleGame.TransformInformation;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The emergency clinic as play/clinic.txt holds it, with the patients' and tools' prefabs (art) as blank
    /// objects holding what the code finds on them.</summary>
    static class Clinic
    {
        public static GameControl Start(System.Action<SourceManage> beforeWake = null, params string[] points)
        {
            var lines = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "clinic.txt")).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
            return (GameControl)Play.Host.Start("GameControl", lines.Where(l => l.StartsWith("make ") || l.StartsWith("prefab ")), b =>
            {
                foreach (string l in lines.Where(l => l.StartsWith("set "))) Play.Host.Set(l);
                var sources = Scene.Asleep<SourceManage>();
                sources.m_RolePrefabsList = new List<GameObject> { Patient<TuziRole>(RoleType.兔子, points), Patient<LaoshuRole>(RoleType.老鼠, points), Patient<MeiMeiRole>(RoleType.美美老师, points) };
                sources.m_PropPrefabsList = System.Enum.GetValues(typeof(PropType)).Cast<PropType>().Select(t => Tool<PropBase>(t)).ToList();
                beforeWake?.Invoke(sources);
            });
        }

        /// <summary>A patient's prefab: its pose at the treatment place, its model with the animator, and its target points.</summary>
        public static GameObject Patient<R>(RoleType role, params string[] points) where R : Role
        {
            var patient = Placeholder.Prefab(role.ToString());
            new GameObject("模型", typeof(Animator)).transform.SetParent(patient.transform, false);
            var at = new GameObject("位置").transform;
            at.SetParent(patient.transform, false);
            var thorns = Scene.Child(patient.transform, "植物刺伤位置", Vector3.zero);
            foreach (var (place, offset) in new[] { ("头顶", new Vector3(0, 0.4f, 0)), ("脸", new Vector3(0, 0.2f, 0)), ("手臂", new Vector3(0.3f, 0, 0)) })
            {
                var spot = Scene.Child(thorns, place, offset);
                Scene.Child(spot, "包", offset).gameObject.AddComponent<SkinnedMeshRenderer>();
                Scene.Child(spot, "刺", offset).gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.1f;
            }
            foreach (string p in points) Part(at.gameObject, p);
            foreach (string germs in new[] { "植物刺伤细菌", "小伤口细菌" })
            {
                var community = Scene.Child(Scene.Child(at, germs, Vector3.zero), "细菌0", Vector3.zero).gameObject;
                community.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
                for (int i = 0; i < 3; i++)
                {
                    var germ = Scene.Child(community.transform, "菌" + i, Vector3.zero).gameObject.AddComponent<Germ>();
                    germ.gameObject.AddComponent<MeshRenderer>();
                    germ.m_CircleEffect = Scene.Child(germ.transform, "圈", Vector3.zero).gameObject.AddComponent<ParticleSystem>();
                    germ.m_MeltEffect = Scene.Child(germ.transform, "消融", Vector3.zero).gameObject.AddComponent<ParticleSystem>();
                }
            }
            patient.AddComponent<GameObjectPosition>().informations.Add(new TransformInformation { _desc = "治疗位置", _position = new Vector3(0, 0.5f, 0), _rotation = Quaternion.identity, _localScale = Vector3.one });
            Play.Host.Fill(patient.AddComponent<R>());
            return patient;
        }

        /// <summary>A tool's prefab: the tool with its drag.</summary>
        public static GameObject Tool<P>(PropType type) where P : PropBase
        {
            var tool = Placeholder.Prefab(type.ToString());
            tool.AddComponent<DragStuffBase>().isCanDrag = true;
            tool.AddComponent<P>();
            return tool;
        }

        /// <summary>The clinic with one patient's case clicked and the shelf open; the tool of the given type is made by build.
        /// Each tool that ends its step is told to done.</summary>
        public static PropUI Ready<P>(RoleType role, IllnessType illness, PropType type, System.Action<GameObject> build, List<PropType> done, params string[] points) where P : PropBase
        {
            var game = Start(sources =>
            {
                var control = Scene.Asleep<GameControl>();
                control.isTest = true;
                if (role == RoleType.兔子) control.m_TestTuziIlness = illness;
                if (role == RoleType.老鼠) control.m_TestLaoshuIlness = illness;
                if (role == RoleType.美美老师) control.m_TestYangIlness = illness;
                var tool = Tool<P>(type);
                build?.Invoke(tool);
                sources.m_PropPrefabsList[(int)type] = tool;
            }, points);
            Player.Seconds(9);
            Treat(role);
            game.CompletePropStep += p => done.Add(p.m_CurrentPropType);
            return Slot(type);
        }

        /// <summary>A finger from the slot or the tool to the screen point of a place in the world, and up.</summary>
        public static void Drop(GameObject from, Vector3 world)
        {
            Pointer.Drag(from, (Vector2)Camera.main.WorldToScreenPoint(world) - Pointer.ScreenOf(from), 6, Player.Frame);
        }

        /// <summary>A finger that takes the tool to a place and keeps it there, moving a little, for the given time, and up.</summary>
        public static void Hold(GameObject from, Vector3 world, float seconds)
        {
            int frames = Mathf.CeilToInt(seconds * 30);
            Pointer.Drag(from, (Vector2)Camera.main.WorldToScreenPoint(world) - Pointer.ScreenOf(from), frames * 8, i => { if (i >= frames * 7) Player.Frame(); });
        }

        /// <summary>A child of a prefab (a tool's, or a point of a patient's), with components.</summary>
        public static GameObject Part(GameObject prefab, string path, params System.Type[] components)
        {
            Transform parent = prefab.transform;
            foreach (string n in path.Split('/')) parent = parent.Find(n) ?? Scene.Child(parent, n, parent.position);
            foreach (var c in components) parent.gameObject.AddComponent(c);
            return parent.gameObject;
        }

        /// <summary>The patient's animator, as its controller has it: its clips and its state machine behaviour.</summary>
        public static Animator Animator()
        {
            var animator = RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            animator.runtimeAnimatorController = new RuntimeAnimatorController();
            animator.AddBehaviour(new AnimationStateMachine());
            return animator;
        }

        /// <summary>A point of the patient in the world.</summary>
        public static Vector3 At(string path)
        {
            return RoleManage.Instance.m_CurrentCureRole.transform.Find(path).position;
        }

        /// <summary>The shelf's six slots.</summary>
        public static List<PropUI> Slots()
        {
            return PropManage.Instance.m_PropUIList.Select(s => s.GetComponent<PropUI>()).ToList();
        }

        /// <summary>The slot that holds a tool, once the shelf is filled.</summary>
        public static PropUI Slot(PropType type)
        {
            return Slots().First(s => s.m_CurrentPropType == type);
        }

        /// <summary>A case card clicked, once the cards take clicks, and the time until the shelf's doors are open.</summary>
        public static void Treat(RoleType role)
        {
            var card = RoleAssaginIllnessManage.Instance.m_PatientList.First(c => c.m_CurrentRoleType == role);
            Pointer.Click(card.m_ClickIntoButton.gameObject);
            Assert.True(Scene.Until(() => Slots().All(s => s.m_IsCanDrag), 10), "the shelf opens");
        }
    }

    public class ClinicTests
    {
        public ClinicTests()
        {
            Player.Reset();
        }

        [Fact]
        public void ARoundCuresThreePatientsEndsAndStartsANewOneWithOtherIllnesses()
        {
            BabyInfoController.BabyAge = 3;
            var told = new List<string>();
            Player.Report += told.Add;
            var game = Clinic.Start();
            game.EndingAni.SetActive(false);
            Play.Host.Fill(game.EndingAni.AddComponent<Ending>());
            Player.Seconds(1.5f);
            var first = new Dictionary<RoleType, IllnessType>(game.m_CurrentPatientList);
            foreach (var pick in first) Assert.Contains(pick.Value, game.m_IllnessConfig.m_RoleIllness.First(r => r.roleType == pick.Key).m_IllnessTypeList);
            Assert.Contains("analytics bbbs198 {3-4周岁: 开场进入数}", told);

            int cured = 0;
            foreach (var card in RoleAssaginIllnessManage.Instance.m_PatientList.ToList())
            {
                Player.Seconds(8);
                Clinic.Treat(card.m_CurrentRoleType);
                var role = RoleManage.Instance.m_CurrentCureRole;
                Assert.Equal(card.m_CurrentRoleType.ToString(), role.name);
                Assert.Equal(new Vector3(0, 0.5f, 0), role.transform.position);
                Assert.Equal(card.m_CurrentIllnessType + "待机", role.GetComponentInChildren<Animator>().CurrentState);
                var slots = Clinic.Slots();
                var needed = game.m_IllnessTargetPropConfig.m_IllnessProp.First(p => p.m_IllnessType == card.m_CurrentIllnessType);
                Assert.Equal(needed.m_TargetPropType.Concat(needed.m_CommonPropType).OrderBy(t => t), slots.Select(s => s.m_CurrentPropType).OrderBy(t => t));
                Assert.Equal(needed.m_TargetPropType.OrderBy(t => t), slots.Where(s => s.isTargetProp).Select(s => s.m_CurrentPropType).OrderBy(t => t));
                Assert.Equal(needed.m_TargetPropType, PropProgressManage.Instance.m_PropProgresstList.Select(b => b.m_CurrentPropType));
                foreach (PropType target in needed.m_TargetPropType)
                {
                    var slot = Clinic.Slot(target);
                    Pointer.Drag(slot.gameObject, Vector2.zero, 1, () => { });
                    var tool = slot.m_CurrentPropObject.GetComponent<PropBase>();
                    Assert.Equal(target, tool.m_CurrentPropType);
                    game.CompletePropStep(tool);
                    Object.Destroy(tool.gameObject);
                    Player.Frame();
                    Assert.True(slot.m_IsComplete);
                }
                Assert.Equal(++cured, game.CureCount);
                Assert.Contains("analytics bbbs" + (198 + (int)EventName.治疗完成数) + " {3-4周岁: 治疗完成数}", told);
                Assert.True(Scene.Until(() => card.isComplete, 9));
            }
            Assert.True(Scene.Until(() => game.EndingAni.activeSelf, 10), "the ending shows");
            Assert.True(Scene.Until(() => game.CureCount == 0, 12), "a new round starts");
            foreach (var pick in game.m_CurrentPatientList) Assert.NotEqual(first[pick.Key], pick.Value);
            Assert.All(RoleAssaginIllnessManage.Instance.m_PatientList, c => Assert.False(c.isComplete));
            BabyInfoController.BabyAge = 0;
        }
    
        [Fact]
        public void TheIceBagLaidOnTheForeheadThawsAndEndsItsStepButNotWhenDroppedAway()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<IcebagProp>(RoleType.美美老师, IllnessType.发烧, PropType.冰袋, tool =>
            {
                var bag = new GameObject("冰袋模型", typeof(SkinnedMeshRenderer));
                bag.transform.SetParent(tool.transform, false);
                tool.GetComponent<IcebagProp>().m_skinnedMeshRenderer = bag.GetComponent<SkinnedMeshRenderer>();
            }, done, "冰袋");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/冰袋") + new Vector3(1, 0.6f, 0));
            var bag = slot.m_CurrentPropObject;
            Player.Seconds(10);
            Assert.Empty(done);
            Clinic.Drop(bag, Clinic.At("位置/冰袋"));
            Assert.True(Scene.Until(() => bag.GetComponentInChildren<SkinnedMeshRenderer>().GetBlendShapeWeight(0) > 19.9f, 6), "the bag thaws");
            Assert.Equal(1, PropProgressManage.Instance.m_SinglePropProgress.m_ProgressValue, 2);
            Assert.True(Scene.Until(() => done.Contains(PropType.冰袋), 4));
        }

        [Fact]
        public void TheThermometerHeldAtTheForeheadReadsAFeverAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<ThermometerProp>(RoleType.美美老师, IllnessType.发烧, PropType.体温计, tool =>
            {
                var thermometer = tool.GetComponent<ThermometerProp>();
                thermometer.m_TextMesh = Clinic.Part(tool, "读数", typeof(TextMesh), typeof(MeshRenderer)).GetComponent<TextMesh>();
                thermometer.hongwaiEffect = Clinic.Part(tool, "红外");
                Clinic.Part(tool, "红外/len");
                Clinic.Part(tool, "红外/框");
                thermometer.ComparePoint = Clinic.Part(tool, "测温点").transform;
                var face = Clinic.Part(tool, "表情/脸", typeof(MeshRenderer), typeof(FaceMove)).GetComponent<FaceMove>();
                face.m_CurrentMeshRender = face.GetComponent<MeshRenderer>();
            }, done, "体温计");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/体温计") + new Vector3(1, 0.6f, 0));
            var thermometerObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(thermometerObject, Clinic.At("位置/体温计") + new Vector3(1, 0.6f, 0), 0.5f);
            Player.Seconds(7);
            Assert.Empty(done);
            Clinic.Hold(thermometerObject, Clinic.At("位置/体温计"), 0.5f);
            Player.Seconds(3.5f);
            Assert.Equal("39", thermometerObject.GetComponentInChildren<TextMesh>().text);
            Assert.True(Scene.Until(() => done.Contains(PropType.体温计), 4));
        }

        [Fact]
        public void TheCryosprayHeldOverTheBurnLongEnoughEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<CryosprayProp>(RoleType.兔子, IllnessType.烫伤, PropType.冷冻干雾, tool =>
            {
                var spray = tool.GetComponent<CryosprayProp>();
                spray.CapTrans = Clinic.Part(tool, "盖子").transform;
                spray.NozzleTrans = Clinic.Part(tool, "喷嘴").transform;
                spray.LengdongEffect = Clinic.Part(tool, "喷雾", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                spray.m_ComparePos = Clinic.Part(tool, "对准点").transform;
            }, done, "冷冻干雾");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/冷冻干雾") + new Vector3(1, 0.6f, 0));
            var spray = slot.m_CurrentPropObject;
            Player.Seconds(4);
            Clinic.Hold(spray, Clinic.At("位置/冷冻干雾") + new Vector3(1, 0.6f, 0), 4);
            Assert.Empty(done);
            Clinic.Hold(spray, Clinic.At("位置/冷冻干雾"), 14);
            Assert.True(Scene.Until(() => done.Contains(PropType.冷冻干雾), 5));
        }

        [Fact]
        public void FromPlayTheCryosprayHeldAtTheBurnCuresItsFirstStep()
        {
            Scene.Play<GameControl>("@clinic.txt", "@cryospray.txt");
            Assert.True(RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>().GetBool("恢复烫伤待机状态"));
        }

        /// <summary>An ointment laid beside its point and held a little away from it, which does not end its step, then spread
        /// on its point for the given time, which does.</summary>
        static void Spread<P>(RoleType role, IllnessType illness, PropType type, Vector3 away, float heldAway, float spread) where P : PropBase
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<P>(role, illness, type, tool =>
            {
                Clinic.Part(tool, "药膏", typeof(Animator));
                Clinic.Part(tool, "瓶口点");
            }, done, type.ToString());
            string point = "位置/" + type;
            Clinic.Drop(slot.gameObject, Clinic.At(point) + new Vector3(1, 0.6f, 0));
            var ointment = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(ointment, Clinic.At(point) + away, heldAway);
            Assert.Empty(done);
            Clinic.Hold(ointment, Clinic.At(point), spread);
            Assert.True(Scene.Until(() => done.Contains(type), 8));
        }

        [Fact]
        public void TheBurnOintmentSpreadOnTheBurnForThreeSecondsEndsItsStep()
        {
            Spread<ScaldointmentProp>(RoleType.兔子, IllnessType.烫伤, PropType.烫伤药膏, new Vector3(1, 0.6f, 0), 4, 3.5f);
        }

        [Fact]
        public void TheAllergySalveSpreadOnTheRashForTwoSecondsEndsItsStep()
        {
            Spread<DermatitisSalveProp>(RoleType.美美老师, IllnessType.过敏, PropType.过敏药膏, new Vector3(0.3f, 0.2f, 0), 3, 2.5f);
        }

        [Fact]
        public void TheTissueBroughtToTheRedEyesWipesThemAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<PaperProp>(RoleType.美美老师, IllnessType.红眼病, PropType.抽纸, tool =>
            {
                Clinic.Part(tool, "美美老师抽纸", typeof(Animator));
                tool.GetComponent<PaperProp>().m_PropTransform = Clinic.Part(tool, "纸").transform;
            }, done, "抽纸");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/抽纸") + new Vector3(-1, 0.6f, 0));
            var tissue = slot.m_CurrentPropObject;
            Player.Seconds(8);
            Assert.Empty(done);
            Clinic.Drop(tissue, Clinic.At("位置/抽纸"));
            Assert.True(Scene.Until(() => done.Contains(PropType.抽纸), 7));
        }

        [Fact]
        public void TheWaterGlassAtTheMouthIsDrunkAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<WaterglassProp>(RoleType.美美老师, IllnessType.发烧, PropType.水杯, tool =>
            {
                Clinic.Part(tool, "美美老师水杯/杯", typeof(SkinnedMeshRenderer));
                Clinic.Part(tool, "美美老师水杯", typeof(Animator));
                tool.GetComponent<WaterglassProp>().m_PropModel = Clinic.Part(tool, "dj_水杯");
            }, done, "水杯");
            var animator = Clinic.Animator();
            Clinic.Drop(slot.gameObject, Clinic.At("位置/水杯") + new Vector3(-1, 0.6f, 0));
            var glass = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Assert.False(animator.GetBool("1衔接进入喝水"));
            Clinic.Drop(glass, Clinic.At("位置/水杯"));
            Assert.True(animator.GetBool("1衔接进入喝水"));
            animator.Play("喝水");
            Assert.True(Scene.Until(() => done.Contains(PropType.水杯), 1));
        }

        [Fact]
        public void TheDisinfectantSprayedOnTheGermsMeltsThemAllAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<DynalysorProp>(RoleType.兔子, IllnessType.小伤口, PropType.消毒喷雾, tool =>
            {
                var spray = tool.GetComponent<DynalysorProp>();
                spray.m_Mouse = Clinic.Part(tool, "喷嘴").transform;
                spray.m_PenwuEffect = Clinic.Part(tool, "喷雾", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            }, done);
            var germs = Clinic.At("位置/小伤口细菌/细菌0");
            Clinic.Drop(slot.gameObject, germs + new Vector3(-1, 0.6f, 0));
            var spray = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(spray, germs + new Vector3(-1, 0.6f, 0), 2);
            Assert.Empty(done);
            Clinic.Hold(spray, germs, 3);
            Assert.All(RoleManage.Instance.m_CurrentCureRole.GetComponentsInChildren<Germ>().Where(g => g.transform.parent.parent.name == "小伤口细菌"), g => Assert.True(g.isMelt));
            Assert.True(Scene.Until(() => done.Contains(PropType.消毒喷雾), 3));
        }

        [Fact]
        public void TheBandageLaidOnTheWoundAndUnrolledEndsTheIllness()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<BandageProp>(RoleType.兔子, IllnessType.小伤口, PropType.创口贴, tool =>
            {
                var bandage = tool.GetComponent<BandageProp>();
                bandage.m_PorpSkinmesh = Clinic.Part(tool, "贴", typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
                bandage.m_ArrowGuide = Clinic.Part(tool, "箭头");
            }, done, "创口贴");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/创口贴") + new Vector3(-1, 0.6f, 0));
            var bandageObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Drop(bandageObject, Clinic.At("位置/创口贴") + new Vector3(1, 0.6f, 0));
            Assert.NotEqual(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/创口贴"), bandageObject.transform.parent);
            Clinic.Drop(bandageObject, Clinic.At("位置/创口贴"));
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/创口贴"), bandageObject.transform.parent);
            Clinic.Hold(bandageObject, Clinic.At("位置/创口贴") + new Vector3(0.1f, 0, 0), 1);
            Assert.True(Scene.Until(() => done.Contains(PropType.创口贴), 6));
            Assert.Equal(GameControl.Instance.TargetCount, GameControl.Instance.m_CurrentTargetCount);
        }

        [Fact]
        public void TheTweezersCarryTheThreeThornsToTheTrayAndEndTheirStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<TweezersProp>(RoleType.兔子, IllnessType.植物刺伤, PropType.镊子, tool =>
            {
                var tweezers = tool.GetComponent<TweezersProp>();
                tweezers.m_NieziMouseTrans = Clinic.Part(tool, "尖").transform;
                tweezers.m_NieziSkinMesh = Clinic.Part(tool, "镊", typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
            }, done);
            var tray = Placeholder.Prefab("医用盘");
            for (int i = 0; i < 3; i++) Clinic.Part(tray, "位置/" + i);
            SourceManage.Instance.m_OtherPrefabsList[0] = tray;
            Camera.main.GetComponent<GameObjectPosition>().GetInformation("兔子镊子")._position = new Vector3(0.4f, 0.35f, -3);
            Clinic.Drop(slot.gameObject, Clinic.At("植物刺伤位置/手臂/刺") + new Vector3(0.2f, -0.7f, 0));
            var tweezersObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(tweezersObject, Clinic.At("植物刺伤位置/手臂/刺") + new Vector3(0.2f, -0.6f, 0), 0.5f);
            Assert.Null(tweezersObject.GetComponent<TweezersProp>().m_CurrentCi);
            var plate = Object.FindObjectsOfType<Transform>().First(t => t.name == "医用盘(Clone)");
            for (int i = 0; i < 3; i++)
            {
                var thorn = RoleManage.Instance.m_CurrentCureRole.GetComponentsInChildren<BoxCollider>().First(c => c.name == "刺" && c.enabled);
                Clinic.Hold(tweezersObject, thorn.transform.position, 0.3f);
                Assert.NotNull(tweezersObject.GetComponent<TweezersProp>().m_CurrentCi);
                Player.Seconds(1);
                Clinic.Hold(tweezersObject, plate.position, 0.3f);
                Assert.Null(tweezersObject.GetComponent<TweezersProp>().m_CurrentCi);
            }
            Assert.Equal(3, plate.Find("位置").GetComponentsInChildren<Transform>().Count(t => t.name == "刺"));
            Assert.True(Scene.Until(() => done.Contains(PropType.镊子), 9));
        }

        [Fact]
        public void TheMedicineBottleFeedsFiveTimesWhileThePatientDrinksAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<MedicineBottleProp>(RoleType.老鼠, IllnessType.结石, PropType.药瓶, tool =>
            {
                var bottle = tool.GetComponent<MedicineBottleProp>();
                Clinic.Part(tool, "瓶", typeof(Animator));
                bottle.m_BottleFitPos = Clinic.Part(tool, "准心").transform;
                Clinic.Part(tool, "准心/圈");
                bottle.m_BottlePos = Clinic.Part(tool, "瓶口").transform;
                bottle.m_CorkBone = Clinic.Part(tool, "塞子").transform;
            }, done, "药瓶/0", "药瓶/1");
            var animator = Clinic.Animator();
            Clinic.Drop(slot.gameObject, Clinic.At("位置/药瓶") + new Vector3(-1, 0.6f, 0));
            var bottleObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            animator.Play("MM_heyao_xianjie");
            Clinic.Hold(bottleObject, Clinic.At("位置/药瓶") + new Vector3(-1, 0.6f, 0), 3);
            Assert.Equal(0, bottleObject.GetComponent<MedicineBottleProp>().GetType().GetField("feedCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bottleObject.GetComponent<MedicineBottleProp>()));
            Clinic.Hold(bottleObject, Clinic.At("位置/药瓶"), 8);
            Assert.True(Scene.Until(() => done.Contains(PropType.药瓶), 3));
        }

        [Fact]
        public void TheSyringeSnapsToTheArmAndThePressInjects()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<WorkdrumProp>(RoleType.美美老师, IllnessType.过敏, PropType.针筒, tool =>
            {
                var syringe = tool.GetComponent<WorkdrumProp>();
                Clinic.Part(tool, "白色箭头引导");
                Clinic.Part(tool, "针筒注射特效", typeof(ParticleSystem));
                syringe.m_SkinnedMeshRenderer = Clinic.Part(tool, "活塞", typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
                syringe.m_YetiRenderer = Clinic.Part(tool, "液体", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            }, done, "针筒");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/针筒") + new Vector3(-1, 0.6f, 0));
            var syringeObject = slot.m_CurrentPropObject;
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/针筒"), syringeObject.transform.parent);
            Player.Seconds(5);
            Assert.Empty(done);
            Pointer.Drag(syringeObject, new Vector2(10, 0), 2, () => { });
            Assert.True(Scene.Until(() => done.Contains(PropType.针筒), 5));
        }

        [Fact]
        public void TheEyeDropsFallThreeTimesIntoEachEyeAndEndTheirStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<EyedropsProp>(RoleType.美美老师, IllnessType.红眼病, PropType.眼药水, tool =>
            {
                var drops = tool.GetComponent<EyedropsProp>();
                drops.m_BottleSkinnedMeshRenderer = Clinic.Part(tool, "瓶", typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
                drops.yanyaoshuiEffect = Clinic.Part(tool, "药水", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            }, done, "眼药水/左眼", "眼药水/右眼");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/眼药水/左眼") + new Vector3(-1, 0.6f, 0));
            var drops = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(drops, Clinic.At("位置/眼药水/左眼") + new Vector3(-1, 0.6f, 0), 2);
            Assert.Null(drops.GetComponent<EyedropsProp>().m_CurrentCureEye);
            Clinic.Hold(drops, Clinic.At("位置/眼药水/左眼") + new Vector3(0, 0.2f, 0), 10);
            Assert.True(Scene.Until(() => done.Contains(PropType.眼药水), 6));
        }

        [Fact]
        public void TheOxygenMaskFitsAndThreeSqueezesOfTheBulbEndItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<OxygenProp>(RoleType.老鼠, IllnessType.窒息, PropType.氧气罩, tool =>
            {
                tool.AddComponent<BoxCollider>();
                Clinic.Part(tool, "氧气罩/罩子", typeof(BoxCollider), typeof(DragStuffBase));
                var bulb = Clinic.Part(tool, "捏球", typeof(BoxCollider), typeof(Nieqiu)).GetComponent<Nieqiu>();
                Clinic.Part(tool, "捏球/球", typeof(SkinnedMeshRenderer));
                bulb.m_yanqizhaoEffect = Clinic.Part(tool, "捏球/烟", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            }, done, "氧气罩");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/氧气罩") + new Vector3(-1, 0.6f, 0));
            var oxygen = slot.m_CurrentPropObject;
            var bulbObject = oxygen.GetComponentInChildren<Nieqiu>().gameObject;
            var mask = oxygen.transform.Find("氧气罩/罩子");
            Pointer.Click(bulbObject);
            Player.Seconds(2);
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/氧气罩"), mask.parent);
            for (int i = 0; i < 2; i++)
            {
                Pointer.Click(bulbObject);
                Player.Seconds(1.5f);
            }
            Player.Seconds(8);
            Assert.Empty(done);
            Pointer.Click(bulbObject);
            Assert.True(Scene.Until(() => done.Contains(PropType.氧气罩), 8));
        }

        [Fact]
        public void ThePacemakerHeadGivesThreeShocksAtTheHeartAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<PacemakerProp>(RoleType.老鼠, IllnessType.心脏病, PropType.心脏起搏器, tool =>
            {
                tool.AddComponent<BoxCollider>();
                var pacemaker = tool.GetComponent<PacemakerProp>();
                pacemaker.m_HeadDrag = Clinic.Part(tool, "头", typeof(DragStuffBase)).GetComponent<DragStuffBase>();
                pacemaker.m_electricityEffect = Clinic.Part(tool, "电流", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            }, done, "心脏起搏器");
            Clinic.Drop(slot.gameObject, Clinic.At("位置/心脏起搏器") + new Vector3(-1, 0.6f, 0));
            var head = slot.m_CurrentPropObject.GetComponent<PacemakerProp>().m_HeadDrag.gameObject;
            Player.Seconds(2);
            var told = new List<string>();
            Player.Report += told.Add;
            Clinic.Hold(head, Clinic.At("位置/心脏起搏器") + new Vector3(1, 0.6f, 0), 1);
            Player.Seconds(2);
            Assert.DoesNotContain(told, l => l.Contains("YX1703002"));
            for (int i = 0; i < 3; i++)
            {
                Clinic.Hold(head, Clinic.At("位置/心脏起搏器"), 0.3f);
                Player.Seconds(3);
            }
            Assert.Equal(3, told.Count(l => l.Contains("YX1703002")));
            Assert.True(Scene.Until(() => done.Contains(PropType.心脏起搏器), 6));
        }

        [Fact]
        public void TheHeartScannerWantsItsThreeVesselsBridgedOntoTheHeart()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<XinzangguajiProp>(RoleType.老鼠, IllnessType.心脏病, PropType.扫描仪_胸外心脏挂机, tool =>
            {
                tool.AddComponent<BoxCollider>();
                var scanner = tool.GetComponent<XinzangguajiProp>();
                scanner.Heart = Clinic.Part(tool, "心脏");
                Clinic.Part(tool, "心脏/dj_心脏", typeof(MeshRenderer));
                scanner.OpenScreen = Clinic.Part(tool, "开屏");
                scanner.CloseScreen = Clinic.Part(tool, "关屏");
                scanner.AniHeart = Clinic.Part(tool, "跳动的心脏");
                scanner.RangePosPar = Clinic.Part(tool, "随机位置").transform;
                for (int i = 0; i < 3; i++) Clinic.Part(tool, "随机位置/" + i).transform.localPosition = new Vector3(0.06f * (i - 1), -0.04f, 0);
                var target = Clinic.Part(tool, "血管组/接口").transform;
                target.localPosition = new Vector3(0, 0.04f, 0);
                for (int i = 0; i < 3; i++)
                {
                    var vessel = Clinic.Part(tool, "血管组/血管" + i, typeof(BoxCollider), typeof(DragXueguan)).GetComponent<DragXueguan>();
                    Clinic.Part(tool, "血管组/血管" + i + "/dj_血管/桥接位置");
                    vessel.m_TargetTrans = target;
                }
            }, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置") + new Vector3(-1, 0.6f, 0));
            var scannerObject = slot.m_CurrentPropObject;
            Player.Seconds(2.2f);
            var vessels = scannerObject.GetComponentsInChildren<DragXueguan>();
            var joint = scannerObject.transform.Find("血管组/接口").position;
            Vector2 down = Camera.main.WorldToScreenPoint(joint) - Camera.main.WorldToScreenPoint(joint - new Vector3(0, 0.3f, 0));
            Pointer.Drag(vessels[1].gameObject, -down, 6, Player.Frame);
            Player.Seconds(1);
            Assert.Equal(0, scannerObject.GetComponent<XinzangguajiProp>().SucceedCount);
            foreach (var vessel in vessels)
            {
                Pointer.Drag(vessel.gameObject, (Vector2)(Camera.main.WorldToScreenPoint(joint) - Camera.main.WorldToScreenPoint(vessel.transform.position)), 6, Player.Frame);
                Player.Seconds(0.6f);
            }
            Assert.Equal(3, scannerObject.GetComponent<XinzangguajiProp>().SucceedCount);
            Assert.True(Scene.Until(() => done.Contains(PropType.扫描仪_胸外心脏挂机), 14));
        }

        [Fact]
        public void TheStoneBreakerAimedAtEachStoneLongEnoughBreaksThemAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<StoneScannerProp>(RoleType.老鼠, IllnessType.结石, PropType.扫描仪_碎石震荡机, tool =>
            {
                tool.AddComponent<BoxCollider>();
                var scanner = tool.GetComponent<StoneScannerProp>();
                scanner.OpenScreen = Clinic.Part(tool, "开屏");
                scanner.CloseScreen = Clinic.Part(tool, "关屏");
                scanner.Jieshi = Clinic.Part(tool, "结石");
                var machine = Clinic.Part(tool, "震荡机", typeof(BoxCollider), typeof(DragStuffBase), typeof(StoneBreakMachine)).GetComponent<StoneBreakMachine>();
                machine.m_FirePointTran = Clinic.Part(tool, "震荡机/发射点").transform;
                machine.zhunxin = Clinic.Part(tool, "震荡机/准心");
                machine.m_MachineObject = Clinic.Part(tool, "震荡机/机身");
                machine.m_WaveformEffect = Clinic.Part(tool, "震荡机/波", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                machine.m_StoneList = new List<Stone>();
                foreach (var (name, x) in new[] { ("大石", -0.1f), ("小石", 0.1f) })
                {
                    var stone = Clinic.Part(tool, "结石/" + name, typeof(BoxCollider), typeof(MeshRenderer), typeof(Stone)).GetComponent<Stone>();
                    stone.transform.localPosition = new Vector3(x, 0, 0);
                    stone.GetComponent<BoxCollider>().size = Vector3.one * 0.05f;
                    stone.m_ShakeEffect = Clinic.Part(tool, "结石/" + name + "/震", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                    stone.m_BreakEffect = Clinic.Part(tool, "结石/" + name + "/碎", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                    machine.m_StoneList.Add(stone);
                }
            }, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置") + new Vector3(-1, 0.6f, 0));
            var scannerObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            var machineObject = scannerObject.GetComponentInChildren<StoneBreakMachine>().gameObject;
            var stones = scannerObject.GetComponentsInChildren<Stone>();
            Clinic.Hold(machineObject, stones[0].transform.position + new Vector3(0, 0.3f, 0), 2);
            Assert.All(stones, s => Assert.False(s.m_isBreaked));
            Clinic.Hold(machineObject, stones[1].transform.position, 1.6f);
            Assert.True(stones[1].m_isBreaked);
            Clinic.Hold(machineObject, stones[0].transform.position, 2);
            Assert.False(stones[0].m_isBreaked);
            Clinic.Hold(machineObject, stones[0].transform.position, 2);
            Assert.True(stones[0].m_isBreaked);
            Assert.True(Scene.Until(() => done.Contains(PropType.扫描仪_碎石震荡机), 9));
        }

        [Fact]
        public void TheInfusionBottleHungOnTheStandAndTheNeedleInTheArmRunTheDrip()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<TransfusionProp>(RoleType.老鼠, IllnessType.窒息, PropType.输液, tool =>
            {
                tool.GetComponent<TransfusionProp>().m_Bottle = Clinic.Part(tool, "瓶");
            }, done, "输液针头位置");
            var stand = Placeholder.Prefab("输液架子");
            stand.transform.position = new Vector3(0.5f, 0.6f, 0);
            Clinic.Part(stand, "瓶子目标点").transform.localPosition = new Vector3(0, 0.2f, 0);
            Clinic.Part(stand, "白色箭头引导");
            var needle = Clinic.Part(stand, "针头", typeof(BoxCollider), typeof(DragStuffBase), typeof(Transfusionneedle)).GetComponent<Transfusionneedle>();
            needle.m_Bottle = Clinic.Part(stand, "挂瓶", typeof(SkinnedMeshRenderer));
            needle.m_Bottle.GetComponent<SkinnedMeshRenderer>().materials = new[] { new Material((Shader)null), new Material((Shader)null), new Material((Shader)null) };
            needle.m_LittleBottle = Clinic.Part(stand, "小瓶");
            needle.m_zhuruEffect = Clinic.Part(stand, "针头/注入", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            needle.m_WaterRenerer = Clinic.Part(stand, "挂瓶/水", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            SourceManage.Instance.m_OtherPrefabsList[1] = stand;
            Clinic.Drop(slot.gameObject, Clinic.At("位置/输液针头位置") + new Vector3(-1, 0.6f, 0));
            var bottle = slot.m_CurrentPropObject;
            var hook = GameObject.Find("瓶子目标点").transform;
            Player.Seconds(3);
            Assert.True(bottle.GetComponent<TransfusionProp>().m_Bottle.activeSelf);
            Clinic.Drop(bottle, hook.position);
            Assert.False(bottle.GetComponent<TransfusionProp>().m_Bottle.activeSelf);
            Player.Seconds(2);
            var needleObject = bottle.GetComponent<TransfusionProp>().m_Transfusionneedle.gameObject;
            Clinic.Drop(needleObject, Clinic.At("位置/输液针头位置") + new Vector3(-1, 0.6f, 0));
            Player.Seconds(3);
            Assert.NotEqual(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/输液针头位置"), needleObject.transform.parent);
            Clinic.Drop(needleObject, Clinic.At("位置/输液针头位置"));
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/输液针头位置"), needleObject.transform.parent);
            Assert.True(Scene.Until(() => done.Contains(PropType.输液), 12));
        }

        [Fact]
        public void TheStethoscopeHearsNothingAtAWrongSpotAndTheIllnessAtTheRightOne()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready<EchometerProp>(RoleType.美美老师, IllnessType.发烧, PropType.听诊器, tool =>
            {
                tool.AddComponent<BoxCollider>();
                tool.AddComponent<GameObjectPosition>().informations.Add(new TransformInformation { _desc = "美美老师听诊器位置", _position = new Vector3(0.3f, 0.3f, -0.5f), _rotation = Quaternion.identity });
                tool.GetComponent<EchometerProp>().m_DragHead = Clinic.Part(tool, "dj_听诊器上", typeof(BoxCollider), typeof(DragStuffBase)).GetComponent<DragStuffBase>();
                Clinic.Part(tool, "dj_听诊器上/上");
                Clinic.Part(tool, "dj_听诊器下");
                Clinic.Part(tool, "管", typeof(BezierPipe));
            }, done, "听诊器位置/0", "听诊器位置/1", "听诊器位置/2", "听诊器位置/3");
            foreach (Transform spot in RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/听诊器位置"))
            {
                spot.localPosition = new Vector3(spot.GetSiblingIndex() % 2 == 0 ? -0.15f : 0.15f, spot.GetSiblingIndex() < 2 ? 0.1f : -0.1f, 0);
                spot.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.05f;
            }
            Clinic.Drop(slot.gameObject, Clinic.At("位置") + new Vector3(-1, 0.6f, 0));
            var stethoscope = slot.m_CurrentPropObject.GetComponent<EchometerProp>();
            Player.Seconds(3);
            var wrong = stethoscope.m_CurrentListenTarget.First(t => t != stethoscope.m_RightListenTarget);
            Clinic.Hold(stethoscope.m_DragHead.gameObject, wrong._transform.position, 0.5f);
            Player.Seconds(3);
            Assert.Empty(done);
            Assert.False(wrong._collider.enabled);
            Clinic.Hold(stethoscope.m_DragHead.gameObject, stethoscope.m_RightListenTarget._transform.position, 0.5f);
            Assert.True(Scene.Until(() => done.Contains(PropType.听诊器), 5));
        }
    }
}
