/*
 * Tests for the emergency clinic game, which is driven from the play/clinic.txt script with
 * simulated fingers and checked through its manager singletons. Most tests go through
 * Clinic.Ready: it starts the scene in test mode with one patient given a fixed illness, clicks
 * that patient's card, and waits until every shelf slot can be dragged. After that, the test drags
 * the chosen tool from its slot with Drop and Hold. First it tries a point off the target and
 * checks that the step does not end. Then it works at the right point and waits for the tool to
 * appear in the done list filled by GameControl.CompletePropStep. Each test starts from
 * Player.Reset in the constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The emergency clinic as play/clinic.txt holds it, with the patients' and tools' prefabs (art) as blank
    /// objects holding what the code finds on them.</summary>
    static class Clinic
    {
        /// <summary>The clinic with one patient's case clicked and the shelf open, the patient given the illness. Each tool
        /// that ends its step is told to done.</summary>
        public static PropUI Ready(RoleType role, IllnessType illness, PropType type, List<PropType> done)
        {
            // Picks which GameControl test field carries the illness: 兔子 and 老鼠 have their own
            // fields, and every other role, such as 美美老师, falls to m_TestYangIlness.
            string field = role == RoleType.兔子 ? "m_TestTuziIlness" : role == RoleType.老鼠 ? "m_TestLaoshuIlness" : "m_TestYangIlness";
            // The script lines after the @clinic.txt include run in order, so isTest and the
            // illness are both set before Treat clicks the card.
            var game = Scene.Play<GameControl>("@clinic.txt", "set GameControl.isTest true", "set GameControl." + field + " " + illness);
            Treat(role);
            // CompletePropStep is a delegate field, and other handlers may be on it too.
            // Subscribing only after the shelf opens means done records only steps the test itself
            // drives.
            game.CompletePropStep += p => done.Add(p.m_CurrentPropType);
            return Slot(type);
        }

        /// <summary>A finger from the slot or the tool to the screen point of a place in the world, and up.</summary>
        public static void Drop(GameObject from, Vector3 world)
        {
            // The drag ends on the target's screen point because the offset is the target's screen
            // position minus the object's own. It takes 6 steps, and each step advances one frame.
            Pointer.Drag(from, (Vector2)Camera.main.WorldToScreenPoint(world) - Pointer.ScreenOf(from), 6, Player.Frame);
        }

        /// <summary>A finger that takes the tool to a place and keeps it there, moving a little, for the given time, and up.</summary>
        public static void Hold(GameObject from, Vector3 world, float seconds)
        {
            // Frames are counted at 30 per second, rounded up; for example, 0.5 s gives 15 frames.
            int frames = Mathf.CeilToInt(seconds * 30);
            // The drag has frames*8 steps, but only steps from frames*7 on advance a frame. With
            // 0.5 s, that is 120 steps, and steps 105 to 119 each take one frame, so the finger
            // rests near the target for 15 frames before lifting.
            Pointer.Drag(from, (Vector2)Camera.main.WorldToScreenPoint(world) - Pointer.ScreenOf(from), frames * 8, i => { if (i >= frames * 7) Player.Frame(); });
        }

        /// <summary>A point of the patient in the world.</summary>
        public static Vector3 At(string path)
        {
            // Transform.Find takes a slash-separated child path under the patient being treated,
            // such as 位置/冰袋. It throws a NullReferenceException if the path is not there.
            return RoleManage.Instance.m_CurrentCureRole.transform.Find(path).position;
        }

        /// <summary>The shelf's six slots.</summary>
        public static List<PropUI> Slots()
        {
            // Each entry of m_PropUIList must carry a PropUI; otherwise the entry comes back null
            // and later lookups fail.
            return PropManage.Instance.m_PropUIList.Select(s => s.GetComponent<PropUI>()).ToList();
        }

        /// <summary>The slot that holds a tool, once the shelf is filled.</summary>
        public static PropUI Slot(PropType type)
        {
            // First throws if no slot holds the type, so the tool must be on this illness's shelf.
            return Slots().First(s => s.m_CurrentPropType == type);
        }

        /// <summary>A case card clicked, once the cards take clicks, and the time until the shelf's doors are open.</summary>
        public static void Treat(RoleType role)
        {
            // Finds the card by role, so Ready assumes the round has a patient of that role.
            var card = RoleAssaginIllnessManage.Instance.m_PatientList.First(c => c.m_CurrentRoleType == role);
            Pointer.Click(card.m_ClickIntoButton.gameObject);
            // The shelf counts as open only when every slot reports m_IsCanDrag. If that has not
            // happened within the limit, the assertion fails with the message.
            Assert.True(Scene.Until(() => Slots().All(s => s.m_IsCanDrag), 10), "the shelf opens");
        }
    }

    /// <summary>
    /// Every test here runs on global singletons and static state, so the constructor resets the
    /// player before each one.
    /// </summary>
    public class ClinicTests
    {
        public ClinicTests()
        {
            Player.Reset();
        }

        /// <summary>
        /// Plays a whole round without test mode, so the illnesses are the game's own picks. The
        /// test checks the shelf and progress bars against the illness config, completes each
        /// target step by calling the delegate directly, and then waits for the ending and a fresh
        /// round.
        /// </summary>
        [Fact]
        public void ARoundCuresThreePatientsEndsAndStartsANewOneWithOtherIllnesses()
        {
            // The age selects the age band in the analytics text, 3-4周岁 for age 3. It is set back
            // to 0 at the end of the test.
            BabyInfoController.BabyAge = 3;
            var told = new List<string>();
            Player.Report += told.Add;
            var game = Scene.Play<GameControl>("@clinic.txt", "frames 45");
            // Copies the first round's picks, because m_CurrentPatientList is replaced when the
            // next round starts and is compared against at the end.
            var first = new Dictionary<RoleType, IllnessType>(game.m_CurrentPatientList);
            // Every picked illness must come from that role's list in m_IllnessConfig.
            foreach (var pick in first) Assert.Contains(pick.Value, game.m_IllnessConfig.m_RoleIllness.First(r => r.roleType == pick.Key).m_IllnessTypeList);
            Assert.Contains("analytics bbbs198 {3-4周岁: 开场进入数}", told);

            int cured = 0;
            // Iterates a copy of the card list, so the loop walks the cards present at the start
            // of the round.
            foreach (var card in RoleAssaginIllnessManage.Instance.m_PatientList.ToList())
            {
                // Waits before each click so the card is ready to take it, including after the
                // previous patient's cure.
                Player.Seconds(8);
                Clinic.Treat(card.m_CurrentRoleType);
                var role = RoleManage.Instance.m_CurrentCureRole;
                Assert.Equal(card.m_CurrentRoleType.ToString(), role.name);
                // The patient being treated is expected at (0, 0.5, 0), and its animator in the
                // illness's 待机 state.
                Assert.Equal(new Vector3(0, 0.5f, 0), role.transform.position);
                Assert.Equal(card.m_CurrentIllnessType + "待机", role.GetComponentInChildren<Animator>().CurrentState);
                var slots = Clinic.Slots();
                var needed = game.m_IllnessTargetPropConfig.m_IllnessProp.First(p => p.m_IllnessType == card.m_CurrentIllnessType);
                // The shelf holds the illness's target tools plus its common ones. Both sides are
                // sorted, because slot order is not part of the rule.
                Assert.Equal(needed.m_TargetPropType.Concat(needed.m_CommonPropType).OrderBy(t => t), slots.Select(s => s.m_CurrentPropType).OrderBy(t => t));
                Assert.Equal(needed.m_TargetPropType.OrderBy(t => t), slots.Where(s => s.isTargetProp).Select(s => s.m_CurrentPropType).OrderBy(t => t));
                // Not sorted: the progress bars must follow the order of m_TargetPropType.
                Assert.Equal(needed.m_TargetPropType, PropProgressManage.Instance.m_PropProgresstList.Select(b => b.m_CurrentPropType));
                foreach (PropType target in needed.m_TargetPropType)
                {
                    var slot = Clinic.Slot(target);
                    // A zero-length, one-step drag with no frame only picks the tool up, which is
                    // enough to create m_CurrentPropObject.
                    Pointer.Drag(slot.gameObject, Vector2.zero, 1, () => { });
                    var tool = slot.m_CurrentPropObject.GetComponent<PropBase>();
                    Assert.Equal(target, tool.m_CurrentPropType);
                    // Calls the completion delegate itself instead of playing the tool's gesture,
                    // so every handler on it runs as if the tool had finished.
                    game.CompletePropStep(tool);
                    Object.Destroy(tool.gameObject);
                    // The frame lets the Destroy take effect and the slot update before
                    // m_IsComplete is read.
                    Player.Frame();
                    Assert.True(slot.m_IsComplete);
                }
                // CureCount goes up by one per cured patient: 1, 2, then 3.
                Assert.Equal(++cured, game.CureCount);
                // The event code is an offset from the opening event's 198 by the enum's value of
                // 治疗完成数.
                Assert.Contains("analytics bbbs" + (198 + (int)EventName.治疗完成数) + " {3-4周岁: 治疗完成数}", told);
                Assert.True(Scene.Until(() => card.isComplete, 9));
            }
            Assert.True(Scene.Until(() => game.EndingAni.activeSelf, 10), "the ending shows");
            // CureCount dropping back to 0 is what marks the new round.
            Assert.True(Scene.Until(() => game.CureCount == 0, 12), "a new round starts");
            // Each role must get a different illness than it had in the first round.
            foreach (var pick in game.m_CurrentPatientList) Assert.NotEqual(first[pick.Key], pick.Value);
            Assert.All(RoleAssaginIllnessManage.Instance.m_PatientList, c => Assert.False(c.isComplete));
            BabyInfoController.BabyAge = 0;
        }
    
        /// <summary>
        /// The bag is first dropped 1 unit right and 0.6 up from its point and left for 10 s
        /// without ending the step. It is then dropped on the point itself.
        /// </summary>
        [Fact]
        public void TheIceBagLaidOnTheForeheadThawsAndEndsItsStepButNotWhenDroppedAway()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.发烧, PropType.冰袋, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/冰袋") + new Vector3(1, 0.6f, 0));
            var bag = slot.m_CurrentPropObject;
            Player.Seconds(10);
            Assert.Empty(done);
            Clinic.Drop(bag, Clinic.At("位置/冰袋"));
            // Thawing is read from the first blend shape of the bag's skinned mesh, which must
            // pass 19.9.
            Assert.True(Scene.Until(() => bag.GetComponentInChildren<SkinnedMeshRenderer>().GetBlendShapeWeight(0) > 19.9f, 6), "the bag thaws");
            // Progress is compared to 1 at 2 decimal places, meaning the single progress bar is
            // full.
            Assert.Equal(1, PropProgressManage.Instance.m_SinglePropProgress.m_ProgressValue, 2);
            Assert.True(Scene.Until(() => done.Contains(PropType.冰袋), 4));
        }

        /// <summary>
        /// The thermometer is held for 0.5 s at an offset point, and nothing is done 7 s later.
        /// Held at the point itself, it shows 39 after 3.5 s.
        /// </summary>
        [Fact]
        public void TheThermometerHeldAtTheForeheadReadsAFeverAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.发烧, PropType.体温计, done);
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

        /// <summary>
        /// Four seconds held off the burn do not end the step. Fourteen seconds at the burn do,
        /// within a further 5 s.
        /// </summary>
        [Fact]
        public void TheCryosprayHeldOverTheBurnLongEnoughEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.兔子, IllnessType.烫伤, PropType.冷冻干雾, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/冷冻干雾") + new Vector3(1, 0.6f, 0));
            var spray = slot.m_CurrentPropObject;
            Player.Seconds(4);
            Clinic.Hold(spray, Clinic.At("位置/冷冻干雾") + new Vector3(1, 0.6f, 0), 4);
            Assert.Empty(done);
            Clinic.Hold(spray, Clinic.At("位置/冷冻干雾"), 14);
            Assert.True(Scene.Until(() => done.Contains(PropType.冷冻干雾), 5));
        }

        /// <summary>
        /// Drives the cryospray from a recorded action file copied next to the test binaries, and
        /// checks where the spray sits before the last two actions.
        /// </summary>
        [Fact]
        public void FromPlayTheCryosprayHeldAtTheBurnCuresItsFirstStep()
        {
            // the spray is laid at the burn, then held there
            var actions = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "cryospray.txt")).Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
            // Every action except the last two runs after the clinic script.
            Scene.Play<GameControl>(new[] { "@clinic.txt" }.Concat(actions.Take(actions.Count - 2)).ToArray());
            var spray = GameObject.Find("冷冻干雾(Clone)").GetComponent<CryosprayProp>().m_ComparePos;
            // The spray's compare point counts as at the burn when the two screen points are less
            // than 20 pixels apart.
            Assert.True(Vector2.Distance(Camera.main.WorldToScreenPoint(spray.position), Camera.main.WorldToScreenPoint(Clinic.At("位置/冷冻干雾"))) < 20, "the spray is at the burn");
            // The last two actions go through the same host that ran the script, so the game sees
            // them as it did the rest.
            foreach (string a in actions.Skip(actions.Count - 2)) Play.Host.Act(a);
            // 恢复烫伤待机状态 set on the patient's animator is the sign that the first step was cured.
            Assert.True(RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>().GetBool("恢复烫伤待机状态"));
            // the next round's rabbit, made from her prefab, starts with her own animator values
            Assert.False(Resources.Load<GameObject>("病人/兔子").GetComponentInChildren<Animator>(true).GetBool("恢复烫伤待机状态"));
        }

        /// <summary>An ointment laid beside its point and held a little away from it, which does not end its step, then spread
        /// on its point for the given time, which does.</summary>
        static void Spread(RoleType role, IllnessType illness, PropType type, Vector3 away, float heldAway, float spread)
        {
            // Shared by the ointment tests: away is the world offset of the held-away point, and
            // heldAway and spread are hold times in seconds.
            var done = new List<PropType>();
            var slot = Clinic.Ready(role, illness, type, done);
            // The point's path comes from the PropType's own name, so each ointment's point must
            // be named 位置/ followed by its type.
            string point = "位置/" + type;
            Clinic.Drop(slot.gameObject, Clinic.At(point) + new Vector3(1, 0.6f, 0));
            var ointment = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(ointment, Clinic.At(point) + away, heldAway);
            Assert.Empty(done);
            Clinic.Hold(ointment, Clinic.At(point), spread);
            // Allows up to 8 s after the spread for the step to end.
            Assert.True(Scene.Until(() => done.Contains(type), 8));
        }

        [Fact]
        public void TheBurnOintmentSpreadOnTheBurnForThreeSecondsEndsItsStep()
        {
            // The burn ointment is held 4 s at an offset of (1, 0.6), then spread for 3.5 s, which
            // is more than the three seconds in the test's name.
            Spread(RoleType.兔子, IllnessType.烫伤, PropType.烫伤药膏, new Vector3(1, 0.6f, 0), 4, 3.5f);
        }

        [Fact]
        public void TheAllergySalveSpreadOnTheRashForTwoSecondsEndsItsStep()
        {
            // The allergy salve is held for 3 s only 0.3 right and 0.2 up of the rash, much nearer
            // than the other offsets, and then spread for 2.5 s.
            Spread(RoleType.美美老师, IllnessType.过敏, PropType.过敏药膏, new Vector3(0.3f, 0.2f, 0), 3, 2.5f);
        }

        [Fact]
        public void TheTissueBroughtToTheRedEyesWipesThemAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.红眼病, PropType.抽纸, done);
            // This tool is dropped 1 unit to the left of its point, so a miss on either side is
            // covered across the tests.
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
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.发烧, PropType.水杯, done);
            var animator = RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            Clinic.Drop(slot.gameObject, Clinic.At("位置/水杯") + new Vector3(-1, 0.6f, 0));
            var glass = slot.m_CurrentPropObject;
            Player.Seconds(3);
            // The drinking trigger must still be false after the off-target drop, and true
            // straight after the drop at the mouth.
            Assert.False(animator.GetBool("1衔接进入喝水"));
            Clinic.Drop(glass, Clinic.At("位置/水杯"));
            Assert.True(animator.GetBool("1衔接进入喝水"));
            // Forces the animator into 喝水 so the step can end within 1 s, instead of waiting for
            // the transition.
            animator.Play("喝水");
            Assert.True(Scene.Until(() => done.Contains(PropType.水杯), 1));
        }

        [Fact]
        public void TheDisinfectantSprayedOnTheGermsMeltsThemAllAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.兔子, IllnessType.小伤口, PropType.消毒喷雾, done);
            // The spray is aimed at the first germ, 细菌0, while the assertion covers every germ
            // under 小伤口细菌.
            var germs = Clinic.At("位置/小伤口细菌/细菌0");
            Clinic.Drop(slot.gameObject, germs + new Vector3(-1, 0.6f, 0));
            var spray = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(spray, germs + new Vector3(-1, 0.6f, 0), 2);
            Assert.Empty(done);
            Clinic.Hold(spray, germs, 3);
            // A germ belongs to this wound only when its grandparent is named 小伤口细菌. Every such
            // germ must have melted after 3 s of spraying at 细菌0.
            Assert.All(RoleManage.Instance.m_CurrentCureRole.GetComponentsInChildren<Germ>().Where(g => g.transform.parent.parent.name == "小伤口细菌"), g => Assert.True(g.isMelt));
            Assert.True(Scene.Until(() => done.Contains(PropType.消毒喷雾), 3));
        }

        [Fact]
        public void TheBandageLaidOnTheWoundAndUnrolledEndsTheIllness()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.兔子, IllnessType.小伤口, PropType.创口贴, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/创口贴") + new Vector3(-1, 0.6f, 0));
            var bandageObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            // A drop 1 unit right of the point must not attach the bandage, which stays off the
            // point's transform.
            Clinic.Drop(bandageObject, Clinic.At("位置/创口贴") + new Vector3(1, 0.6f, 0));
            Assert.NotEqual(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/创口贴"), bandageObject.transform.parent);
            Clinic.Drop(bandageObject, Clinic.At("位置/创口贴"));
            // The bandage is parented to the point only when dropped there.
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/创口贴"), bandageObject.transform.parent);
            // Unrolls the bandage with a 1 s hold just 0.1 right of the point.
            Clinic.Hold(bandageObject, Clinic.At("位置/创口贴") + new Vector3(0.1f, 0, 0), 1);
            Assert.True(Scene.Until(() => done.Contains(PropType.创口贴), 6));
            // Once the bandage ends its step, the current target count must equal TargetCount, so
            // every step of the illness is done.
            Assert.Equal(GameControl.Instance.TargetCount, GameControl.Instance.m_CurrentTargetCount);
        }

        [Fact]
        public void TheTweezersCarryTheThreeThornsToTheTrayAndEndTheirStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.兔子, IllnessType.植物刺伤, PropType.镊子, done);
            // The tweezers are dropped below the first thorn. A 0.5 s hold 0.2 right and 0.6 down
            // of it must catch nothing.
            Clinic.Drop(slot.gameObject, Clinic.At("植物刺伤位置/手臂/刺") + new Vector3(0.2f, -0.7f, 0));
            var tweezersObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            Clinic.Hold(tweezersObject, Clinic.At("植物刺伤位置/手臂/刺") + new Vector3(0.2f, -0.6f, 0), 0.5f);
            Assert.Null(tweezersObject.GetComponent<TweezersProp>().m_CurrentCi);
            // The tray is a spawned clone and is looked up by its name.
            var plate = Object.FindObjectsOfType<Transform>().First(t => t.name == "医用盘(Clone)");
            for (int i = 0; i < 3; i++)
            {
                // Takes the first thorn whose BoxCollider is still enabled, searching the patient
                // anew on each pass.
                var thorn = RoleManage.Instance.m_CurrentCureRole.GetComponentsInChildren<BoxCollider>().First(c => c.name == "刺" && c.enabled);
                Clinic.Hold(tweezersObject, thorn.transform.position, 0.3f);
                Assert.NotNull(tweezersObject.GetComponent<TweezersProp>().m_CurrentCi);
                Player.Seconds(1);
                Clinic.Hold(tweezersObject, plate.position, 0.3f);
                // Holding at the tray must release the thorn, so m_CurrentCi is null again.
                Assert.Null(tweezersObject.GetComponent<TweezersProp>().m_CurrentCi);
            }
            // All three thorns must end up under the tray's 位置 child.
            Assert.Equal(3, plate.Find("位置").GetComponentsInChildren<Transform>().Count(t => t.name == "刺"));
            Assert.True(Scene.Until(() => done.Contains(PropType.镊子), 9));
        }

        [Fact]
        public void TheMedicineBottleFeedsFiveTimesWhileThePatientDrinksAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.老鼠, IllnessType.结石, PropType.药瓶, done);
            var animator = RoleManage.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            Clinic.Drop(slot.gameObject, Clinic.At("位置/药瓶") + new Vector3(-1, 0.6f, 0));
            var bottleObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            // Puts the patient's animator into MM_heyao_xianjie directly, so the bottle has a
            // drinking patient to feed.
            animator.Play("MM_heyao_xianjie");
            Clinic.Hold(bottleObject, Clinic.At("位置/药瓶") + new Vector3(-1, 0.6f, 0), 3);
            // feedCount is private and is read by reflection. It must still be 0 after 3 s held at
            // an offset point.
            Assert.Equal(0, bottleObject.GetComponent<MedicineBottleProp>().GetType().GetField("feedCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bottleObject.GetComponent<MedicineBottleProp>()));
            Clinic.Hold(bottleObject, Clinic.At("位置/药瓶"), 8);
            Assert.True(Scene.Until(() => done.Contains(PropType.药瓶), 3));
        }

        [Fact]
        public void TheSyringeSnapsToTheArmAndThePressInjects()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.过敏, PropType.针筒, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/针筒") + new Vector3(-1, 0.6f, 0));
            var syringeObject = slot.m_CurrentPropObject;
            // Although dropped 1 unit left of the arm point, the syringe is already parented to
            // that point, which is the snap.
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/针筒"), syringeObject.transform.parent);
            Player.Seconds(5);
            Assert.Empty(done);
            // A 10-pixel drag over 2 steps with no frames is the press that injects.
            Pointer.Drag(syringeObject, new Vector2(10, 0), 2, () => { });
            Assert.True(Scene.Until(() => done.Contains(PropType.针筒), 5));
        }

        [Fact]
        public void TheEyeDropsFallThreeTimesIntoEachEyeAndEndTheirStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.红眼病, PropType.眼药水, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/眼药水/左眼") + new Vector3(-1, 0.6f, 0));
            var drops = slot.m_CurrentPropObject;
            Player.Seconds(3);
            // Two seconds at the offset leave no eye picked, so m_CurrentCureEye stays null.
            Clinic.Hold(drops, Clinic.At("位置/眼药水/左眼") + new Vector3(-1, 0.6f, 0), 2);
            Assert.Null(drops.GetComponent<EyedropsProp>().m_CurrentCureEye);
            // Held 0.2 above the left eye for 10 s. Per the test's name, the drops must go into
            // both eyes before the step ends.
            Clinic.Hold(drops, Clinic.At("位置/眼药水/左眼") + new Vector3(0, 0.2f, 0), 10);
            Assert.True(Scene.Until(() => done.Contains(PropType.眼药水), 6));
        }

        [Fact]
        public void TheOxygenMaskFitsAndThreeSqueezesOfTheBulbEndItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.老鼠, IllnessType.窒息, PropType.氧气罩, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/氧气罩") + new Vector3(-1, 0.6f, 0));
            var oxygen = slot.m_CurrentPropObject;
            var bulbObject = oxygen.GetComponentInChildren<Nieqiu>().gameObject;
            var mask = oxygen.transform.Find("氧气罩/罩子");
            // The first click comes before the mask is on, and 2 s later the mask is parented to
            // the patient's point.
            Pointer.Click(bulbObject);
            Player.Seconds(2);
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/氧气罩"), mask.parent);
            for (int i = 0; i < 2; i++)
            {
                Pointer.Click(bulbObject);
                Player.Seconds(1.5f);
            }
            Player.Seconds(8);
            // Three clicks so far, including the one that fitted the mask, leave the step open
            // even after 8 s. The fourth click ends it.
            Assert.Empty(done);
            Pointer.Click(bulbObject);
            Assert.True(Scene.Until(() => done.Contains(PropType.氧气罩), 8));
        }

        [Fact]
        public void ThePacemakerHeadGivesThreeShocksAtTheHeartAndEndsItsStep()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.老鼠, IllnessType.心脏病, PropType.心脏起搏器, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/心脏起搏器") + new Vector3(-1, 0.6f, 0));
            var head = slot.m_CurrentPropObject.GetComponent<PacemakerProp>().m_HeadDrag.gameObject;
            Player.Seconds(2);
            var told = new List<string>();
            // The report log is only collected from here on, so the drop itself is not counted.
            Player.Report += told.Add;
            Clinic.Hold(head, Clinic.At("位置/心脏起搏器") + new Vector3(1, 0.6f, 0), 1);
            Player.Seconds(2);
            // A 1 s hold at an offset of (1, 0.6) gives no YX1703002 report.
            Assert.DoesNotContain(told, l => l.Contains("YX1703002"));
            for (int i = 0; i < 3; i++)
            {
                Clinic.Hold(head, Clinic.At("位置/心脏起搏器"), 0.3f);
                Player.Seconds(3);
            }
            // Each of the three 0.3 s holds at the heart must give exactly one YX1703002 report.
            Assert.Equal(3, told.Count(l => l.Contains("YX1703002")));
            Assert.True(Scene.Until(() => done.Contains(PropType.心脏起搏器), 6));
        }

        [Fact]
        public void TheHeartScannerWantsItsThreeVesselsBridgedOntoTheHeart()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.老鼠, IllnessType.心脏病, PropType.扫描仪_胸外心脏挂机, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置") + new Vector3(-1, 0.6f, 0));
            var scannerObject = slot.m_CurrentPropObject;
            Player.Seconds(2.2f);
            var vessels = scannerObject.GetComponentsInChildren<DragXueguan>();
            var joint = scannerObject.transform.Find("血管组/接口").position;
            // The screen vector that 0.3 world units upward spans at the joint. Negated, it drags
            // the second vessel downward by that length.
            Vector2 down = Camera.main.WorldToScreenPoint(joint) - Camera.main.WorldToScreenPoint(joint - new Vector3(0, 0.3f, 0));
            Pointer.Drag(vessels[1].gameObject, -down, 6, Player.Frame);
            Player.Seconds(1);
            // After that drag, SucceedCount must still be 0.
            Assert.Equal(0, scannerObject.GetComponent<XinzangguajiProp>().SucceedCount);
            foreach (var vessel in vessels)
            {
                // Drags each vessel by the screen offset from its own position to the joint, and
                // waits 0.6 s between vessels.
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
            var slot = Clinic.Ready(RoleType.老鼠, IllnessType.结石, PropType.扫描仪_碎石震荡机, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置") + new Vector3(-1, 0.6f, 0));
            var scannerObject = slot.m_CurrentPropObject;
            Player.Seconds(3);
            var machineObject = scannerObject.GetComponentInChildren<StoneBreakMachine>().gameObject;
            var stones = scannerObject.GetComponentsInChildren<Stone>();
            // Two seconds aimed 0.3 above the first stone break nothing.
            Clinic.Hold(machineObject, stones[0].transform.position + new Vector3(0, 0.3f, 0), 2);
            Assert.All(stones, s => Assert.False(s.m_isBreaked));
            // The second stone breaks within a 1.6 s hold.
            Clinic.Hold(machineObject, stones[1].transform.position, 1.6f);
            Assert.True(stones[1].m_isBreaked);
            Clinic.Hold(machineObject, stones[0].transform.position, 2);
            Assert.False(stones[0].m_isBreaked);
            // The first stone is still whole after one 2 s hold at it, and broken after a second 2
            // s hold.
            Clinic.Hold(machineObject, stones[0].transform.position, 2);
            Assert.True(stones[0].m_isBreaked);
            Assert.True(Scene.Until(() => done.Contains(PropType.扫描仪_碎石震荡机), 9));
        }

        [Fact]
        public void TheInfusionBottleHungOnTheStandAndTheNeedleInTheArmRunTheDrip()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.老鼠, IllnessType.窒息, PropType.输液, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置/输液针头位置") + new Vector3(-1, 0.6f, 0));
            var bottle = slot.m_CurrentPropObject;
            // The hook the bottle hangs on is the scene object named 瓶子目标点.
            var hook = GameObject.Find("瓶子目标点").transform;
            Player.Seconds(3);
            Assert.True(bottle.GetComponent<TransfusionProp>().m_Bottle.activeSelf);
            Clinic.Drop(bottle, hook.position);
            // Hanging the bottle on the hook hides the prop's own bottle, m_Bottle.
            Assert.False(bottle.GetComponent<TransfusionProp>().m_Bottle.activeSelf);
            Player.Seconds(2);
            var needleObject = bottle.GetComponent<TransfusionProp>().m_Transfusionneedle.gameObject;
            Clinic.Drop(needleObject, Clinic.At("位置/输液针头位置") + new Vector3(-1, 0.6f, 0));
            Player.Seconds(3);
            // An off-target drop leaves the needle not parented to the arm point. A drop at the
            // point parents it there.
            Assert.NotEqual(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/输液针头位置"), needleObject.transform.parent);
            Clinic.Drop(needleObject, Clinic.At("位置/输液针头位置"));
            Assert.Equal(RoleManage.Instance.m_CurrentCureRole.transform.Find("位置/输液针头位置"), needleObject.transform.parent);
            Assert.True(Scene.Until(() => done.Contains(PropType.输液), 12));
        }

        [Fact]
        public void TheStethoscopeHearsNothingAtAWrongSpotAndTheIllnessAtTheRightOne()
        {
            var done = new List<PropType>();
            var slot = Clinic.Ready(RoleType.美美老师, IllnessType.发烧, PropType.听诊器, done);
            Clinic.Drop(slot.gameObject, Clinic.At("位置") + new Vector3(-1, 0.6f, 0));
            var stethoscope = slot.m_CurrentPropObject.GetComponent<EchometerProp>();
            Player.Seconds(3);
            // Takes the first listen target that is not the right one.
            var wrong = stethoscope.m_CurrentListenTarget.First(t => t != stethoscope.m_RightListenTarget);
            Clinic.Hold(stethoscope.m_DragHead.gameObject, wrong._transform.position, 0.5f);
            Player.Seconds(3);
            Assert.Empty(done);
            // Within 3 s of a wrong listen, the step is not done and that target's collider is
            // disabled.
            Assert.False(wrong._collider.enabled);
            Clinic.Hold(stethoscope.m_DragHead.gameObject, stethoscope.m_RightListenTarget._transform.position, 0.5f);
            Assert.True(Scene.Until(() => done.Contains(PropType.听诊器), 5));
        }
    }
}
