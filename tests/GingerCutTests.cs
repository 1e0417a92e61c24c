using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Smallcloud = Talmenix.Alvedex.HappyStreet.Smallcloud;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The ginger tea: a plane cuts the ginger mesh in two closed halves, then the tea is brewed.</summary>
    public class GingerCutTests
    {
        public GingerCutTests()
        {
            Player.Reset();
        }

        static Mesh Box()
        {
            var mesh = new Mesh();
            mesh.vertices = Enumerable.Range(0, 8).Select(i => new Vector3(i & 1, (i >> 1) & 1, (i >> 2) & 1) - new Vector3(0.5f, 0.5f, 0.5f)).ToArray();
            mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
            return mesh;
        }

        [Fact]
        public void APlaneCutsTheGingerIntoTwoClosedPiecesOnItsTwoSides()
        {
            // the ginger's mesh as the scene gives it
            var box = Box();
            string given = "{\"vertices\":[" + string.Join(",", box.vertices.Select(v => System.FormattableString.Invariant($"{{\"x\":{v.x},\"y\":{v.y},\"z\":{v.z}}}"))) +
                "],\"triangles\":[" + string.Join(",", box.triangles) + "]}";
            var ginger = Scene.Play<ShatterTool>("make 生姜 MeshFilter ShatterTool", "set 生姜.localPosition 10,0,0", "set MeshFilter.sharedMesh " + given, "frames 1").gameObject;

            var pieces = ginger.GetComponent<ShatterTool>().Split(new[] { new Plane(Vector3.right, new Vector3(10.2f, 0, 0)) });
            Player.Frame();
            Assert.False(ginger);
            Assert.Equal(2, pieces.Length);
            var right = pieces[0].GetComponent<MeshFilter>().mesh.vertices;
            var left = pieces[1].GetComponent<MeshFilter>().mesh.vertices;
            Assert.All(right, v => Assert.True(v.x >= 0.2f - 1e-4f));
            Assert.All(left, v => Assert.True(v.x <= 0.2f + 1e-4f));
            Assert.Equal(-0.5f, left.Min(v => v.x), 4);
            Assert.Equal(0.5f, right.Max(v => v.x), 4);
            // Each half is closed by its cap: the cut face lies on the plane.
            foreach (var piece in pieces)
            {
                var mesh = piece.GetComponent<MeshFilter>().mesh;
                Assert.Contains(Enumerable.Range(0, mesh.triangles.Length / 3), t =>
                    Enumerable.Range(0, 3).All(k => Mathf.Abs(mesh.vertices[mesh.triangles[t * 3 + k]].x - 0.2f) < 1e-4f));
            }
            Assert.Equal(new Vector3(10, 0, 0), pieces[1].transform.position);

            var thinner = pieces[0].GetComponent<ShatterTool>().Split(new[] { new Plane(Vector3.right, new Vector3(10.4f, 0, 0)) });
            Assert.Equal(2, thinner.Length);
        }

        /// <summary>The tea: six cuts, the ginger onto the plate, the plate tipped into the pot, two add-ins
        /// and the confirm button, seven turns of stirring, and QiQi drinks.</summary>
        [Fact]
        public void TheGingerIsCutSixTimesAndTheTeaBrewedStepByStepUntilQiQiDrinks()
        {
            var told = new System.Collections.Generic.List<string>();
            Player.Report += told.Add;
            var game = Scene.Play<Smallcloud.MakegingerteaControl>("@gingertea.txt", "frames 1");
            var pot = Smallcloud.SelectAccessories.Instance.TargetPos;
            Assert.Equal(Smallcloud.CookingStep.切生姜, game.currentStep);

            // A short stroke does not cut; six long ones slice the ginger, then the bowl comes over and the ginger can be carried.
            var knifeObject = GameObject.Find("刀");
            Pointer.Drag(knifeObject, new Vector2(0, -30), 2, () => { });
            Assert.Equal(1, game._Ginger.transform.childCount);
            for (int i = 0; i < 6; i++)
                Pointer.Drag(knifeObject, new Vector2(0, -100), 2, () => { });
            Player.Frame();
            Assert.Equal(7, game._Ginger.transform.childCount);
            Assert.Equal(Smallcloud.CookingStep.装生姜, game.currentStep);
            Player.Seconds(3.5f);
            var gingerAt = game._Ginger.transform.position;
            Pointer.Drag(game._Ginger, new Vector2(10, 0), 2, () => { });
            Assert.Equal(gingerAt, game._Ginger.transform.position);
            Vector2 toBowl = Camera.main.WorldToScreenPoint(game._bowl.transform.position) - Camera.main.WorldToScreenPoint(gingerAt);
            Pointer.Drag(game._Ginger, toBowl, 4, () => { });
            Assert.Equal(game._bowl.transform.Find("生姜"), game._Ginger.transform.parent);
            Assert.True(Scene.Until(() => game.currentStep == Smallcloud.CookingStep.放生姜, 3));

            // The scene turns to the pot under QiQi's wipe; the plate comes over and is tipped in.
            Player.Seconds(3.5f);
            Assert.True(game.Saucepan.activeSelf);
            Assert.False(game.Vegetableplate.activeSelf);
            Assert.Equal(GameObject.Find("倒生姜镜头").transform.position, game._mainCamera.transform.position);
            Pointer.Drag(game._bowl, new Vector2(-20, 0), 4, () => { });
            Assert.True(Scene.Until(() => game.currentStep == Smallcloud.CookingStep.添加辅料, 3));
            Assert.Equal(GameObject.Find("TargetTran").transform, game._Ginger.transform.parent.parent);

            // Add-ins: one dropped beside the pot is thrown away, the second one in the pot brings the confirm button.
            Player.Seconds(2.5f);
            var addIns = Smallcloud.SelectAccessories.Instance;
            var berries = addIns.transform.Find("框/枸杞").gameObject;
            var dates = addIns.transform.Find("框/红枣").gameObject;
            Vector2 drop = berries.transform.position + new Vector3(0, 200, 0);
            pot.position = addIns.foodcamera.ScreenToWorldPoint(drop) - new Vector3(0, 3, 0);
            Pointer.Drag(berries, new Vector2(0, 400), 4, () => { });
            Assert.Empty(addIns._Addaccessories);
            Pointer.Drag(berries, new Vector2(0, 200), 4, () => { });
            Assert.Equal(4, addIns._Addaccessories.Count);
            Assert.False(game.SureBut.activeSelf);
            Pointer.Drag(dates, drop - (Vector2)dates.transform.position, 4, () => { });
            Assert.True(game.SureBut.activeSelf);
            Pointer.Click(game.SureBut);
            Assert.True(Scene.Until(() => game.currentStep == Smallcloud.CookingStep.煮锅搅拌, 1));

            // Seven turns of stirring around the pot finish the tea; after the closing line QiQi drinks it.
            var stir = game.cookmachineTrigger.GetComponent<Smallcloud.CookmachineOperation>();
            Vector2 centre = stir.mainCamera.WorldToScreenPoint(stir.transform.position);
            var e = new PointerEventData(EventSystem.current) { position = centre + new Vector2(100, 0), pointerCurrentRaycast = new RaycastResult { gameObject = stir.gameObject } };
            stir.OnPointerDown(e);
            for (int i = 1; i <= 90; i++)
            {
                e.position = centre + 100 * new Vector2(Mathf.Cos(i * Mathf.PI / 6), Mathf.Sin(i * Mathf.PI / 6));
                stir.OnDrag(e);
            }
            stir.OnPointerUp(e);
            Assert.True(stir._showTeaEffect.activeSelf);
            Assert.True(Scene.Until(() => game.currentStep == Smallcloud.CookingStep.完成, 4));
            Player.Seconds(2.5f);
            Assert.True(game.QIQIDrinktea.activeSelf);
            Assert.Contains("qiqi animator trigger drink", told);
            Assert.Contains("Teacup animator trigger drink", told);
        }
    }
}
