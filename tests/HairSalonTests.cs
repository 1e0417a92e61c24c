/*
 * Checks the hair salon code: how a strand's control points are limited and written into the
 * head's mesh, how a haircut saved to an XML file is loaded back onto the same strands, how
 * choosing a head updates the shared game state, and how the colour picker sets the active
 * colours. Heads and strands are built by HeadWith; scene tests use Scene.Start, whose setup
 * action fills fields on still-asleep objects before they wake.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Talmenix.Alvedex;
using Talmenix.Alvedex.Hair_Game;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The hair salon: the strand mesh, the haircut file, the shared state and the colour picker.</summary>
    public class HairSalonTests
    {
        public HairSalonTests()
        {
            Player.Reset();
        }

        /// <summary>
        /// Each named child gets a HairImplementation and is parented with worldPositionStays
        /// false, so every strand sits at the head's local origin.
        /// </summary>
        static Head HeadWith(string name, params string[] strands)
        {
            var head = new GameObject(name, typeof(MeshFilter)).AddComponent<Head>();
            foreach (var strand in strands)
                new GameObject(strand).AddComponent<HairImplementation>().transform.SetParent(head.transform, false);
            return head;
        }

        [Fact]
        public void StrandsAreClampedToTheirLengthAndLaidIntoTheHeadMesh()
        {
            var head = HeadWith("head", "发1");
            // Initialising the head sets up each strand's control points and fills head.vertices
            // from them.
            head.Enter1InitHead();
            var hair = head.GetComponentInChildren<HairImplementation>();
            Assert.Equal(new Vector2(0, 0.5f), hair.controlPoints[3]);
            Assert.True(head.vertices[14].y > head.vertices[2].y, "the strand runs from root to tip");

            // Point 1 is pulled to a y of 1, and LimitLength clamps it back to a y of 0.125.
            hair.controlPoints[1] = new Vector2(0, 1);
            hair.LimitLength();
            Assert.Equal(0.125f, hair.controlPoints[1].y, 4);
            // Point 2 is set only 0.05 from point 1, and EnsureMinimumLength pushes it out to
            // 0.125, so here 0.125 is both the upper and the lower segment limit.
            hair.controlPoints[2] = hair.controlPoints[1] + new Vector2(0.05f, 0);
            hair.EnsureMinimumLength();
            Assert.Equal(0.125f, Vector2.Distance(hair.controlPoints[1], hair.controlPoints[2]), 4);
        }

        [Fact]
        public void AHaircutSavedToXmlComesBackOnTheSameStrands()
        {
            var head = HeadWith("head", "发1", "发2");
            head.Enter1InitHead();
            var hairs = head.GetComponentsInChildren<HairImplementation>();
            hairs[0].length = 0.8f;
            hairs[0].curlFactor = 1f;
            hairs[0].controlPoints[3] = new Vector2(0.1f, 0.2f);
            hairs[1].shaved = true;
            var path = Path.Combine(Path.GetTempPath(), "haircut_test.xml");
            // Saves both strands to a temporary XML file; the edits that follow reset every saved
            // value so the load has to restore each one.
            new SaveContainer().SaveHaircut(new ArrayList(hairs), path);

            hairs[0].length = 0.5f;
            hairs[0].curlFactor = 0f;
            hairs[0].ResetControlPoints(1);
            hairs[1].shaved = false;
            // The loader takes the XML text and the head object and matches the saved data back
            // onto the head's strands.
            SaveContainer.LoadHaircut(null, head.gameObject, File.ReadAllText(path));
            Assert.Equal(0.8f, hairs[0].length);
            Assert.Equal(new Vector2(0.1f, 0.2f), hairs[0].controlPoints[3]);
            // Loading also sets the texture frame, which comes out as 31 for the saved length and
            // curl.
            Assert.Equal(31, hairs[0].textureFrameIndex);
            Assert.True(hairs[1].shaved);
            // The temporary file is removed only when every assertion above passes.
            File.Delete(path);
        }

        [Fact]
        public void ChoosingTheBoyShowsHisHeadAndToolsAndPayIsCappedAtFive()
        {
            // The boy's head is placed at x = 3 and a razor is registered as a boy tool before the
            // scene wakes; the trailing strings add camera, tool and role objects with those
            // component types.
            var state = Scene.Start<SharedGameState>(() =>
            {
                var shared = Scene.Asleep<SharedGameState>();
                shared.boyHead = HeadWith("男孩", "发1");
                shared.girlHead = HeadWith("女孩", "发1");
                shared.boyHead.transform.position = new Vector3(3, 0, 0);
                Scene.Asleep<ToolManager>().boyTools.Add(new GameObject("剃须刀"));
            }, "Camera Talmenix.Alvedex.Hair_Game.Hair_Camera_Manager", "Tools Talmenix.Alvedex.Hair_Game.ToolManager", "Role Talmenix.Alvedex.Hair_Game.Role_Behavior_Manager");
            state.SelectHead(Enmu_Player_Sex.Boy);
            Assert.True(state.boyHead.gameObject.activeSelf);
            Assert.False(state.girlHead.gameObject.activeSelf);
            // The camera moves to the boy's head at (3,0,0) and stands 2 units back on z.
            Assert.Equal(new Vector3(3, 0, -2), Singleton<Hair_Camera_Manager>.Instance.transform.position);
            Assert.True(GameObject.Find("剃须刀").activeSelf);

            // A pay of 9 is stored as 5.
            state.PayMoney = 9;
            Assert.Equal(5, state.PayMoney);
            state.BubbleNumber = 1;
            // A single bubble is not enough for the towel step to count as done.
            Assert.False(state.TowelSuccess());
        }

        [Fact]
        public void AClickOnThePickerGivesAllFourSlotsThatColour()
        {
            Scene.Start<GetColor>("State SharedGameState");
            Player.Frame();
            // The mouse is placed at (10,85) and pressed, and the picker reads the click on the
            // next frame.
            Input.SetMouse(new Vector2(10, 85));
            Input.PressMouse(0);
            Player.Frame();
            Assert.All(Singleton<SharedGameState>.Instance.ActiveColor4, c => Assert.Equal(Color.green, c));
        }
    }
}
