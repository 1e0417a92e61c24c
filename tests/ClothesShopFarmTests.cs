/*
 * Tests for several separate systems, each driven by simulated time and pointers after
 * Player.Reset. The systems are the washing scene's camera moves, an ice-cream customer's walk and
 * the scene state it sets, the DraveTia AudioManager's main and extra sources, and the farm basket
 * that ends the harvest. Further tests cover a NavMesh agent feeding its animator, the age picker
 * singleton and its confirm event, and reading a dialogue XML file. The constructor gathers every
 * Debug log text into logs.
 */
using System.Collections.Generic;
using System.Linq;
using DraveTia;
using IceCream;
using Talmenix.Alvedex;
using Talmenix.Farm;
using Talmenix.PathCreator;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The washing camera, the ice-cream customers, the DraveTia audio and the farm basket.</summary>
    public class ClothesShopFarmTests
    {
        readonly List<string> logs = new List<string>();

        public ClothesShopFarmTests()
        {
            Player.Reset();
            // The handler adds log text to this test's own list, and each test runs on a new
            // instance.
            Debug.Logged += (text, type) => logs.Add(text);
        }

        [Fact]
        public void TheWashingCameraFollowsQiQiToTheClothesAndCallsBackAtTheMachine()
        {
            var control = Scene.Start<WashClothes.CameraControl>("QIQIControl WashClothes.QIQIControl");
            var qiqi = Object.FindObjectOfType<WashClothes.QIQIControl>();
            // Sets the timing and target fields directly before Init, so the camera moves use
            // them.
            qiqi._time2 = 2f;
            control._camera2.transform.position = new Vector3(4, 0, 0);
            control._camera6.transform.position = new Vector3(0, 3, 0);
            control._time6 = 1f;
            control.Init();
            control.ChangeCamera(WashClothes.CameraType.衣服分类镜头);
            Player.Seconds(2f);
            // Two seconds in, the current camera's x reads 2 to one decimal place. After 3.1 s in
            // all, it is at camera2's x of 4, and the clothes camera is there too.
            Assert.Equal(2f, control._currentCamera.transform.position.x, 1);
            Player.Seconds(1.1f);
            Assert.Equal(4f, control._currentCamera.transform.position.x, 3);
            Assert.Equal(4f, control._clothesCamera.transform.position.x, 3);

            bool arrived = false;
            // The callback runs when the move ends. With _time6 at 1, 1.1 s is enough, and the
            // camera is at camera6's y of 3.
            control.ChangeCamera(WashClothes.CameraType.洗衣机特写镜头, () => arrived = true);
            Player.Seconds(1.1f);
            Assert.True(arrived);
            Assert.Equal(3f, control._currentCamera.transform.position.y, 3);
            control.ChangeCamera(WashClothes.CameraType.晒衣服镜头);
            // The sun is active straight after the change, with no frame in between.
            Assert.True(control._sun.activeSelf);
        }

        [Fact]
        public void ACustomerWalksInBuysEatsAndLeavesAlongTheirPaths()
        {
            // The script runs one frame before calling Init and then Spawn, so the scene is up
            // before the first customer comes.
            var customers = Scene.Play<CustomerMgr>("@icecream.txt", "frames 1", "call CustomerMgr.Init", "call CustomerMgr.Spawn");
            var shop = IceSceneManage.Instance;
            Assert.Contains(Talmenix.Alvedex.RevolvingRestaurant.SoundManager.Main.SearchSound("欢迎光临."), s => s.audioSource.isPlaying);
            Assert.Equal("NpcItem1", customers.customer.name);
            Assert.Equal(IceCreamSceneState.进门, shop.sceneState);
            Player.Seconds(1.1f);
            Assert.Equal(IceCreamSceneState.做冰淇淋, shop.sceneState);
            // After 1.1 s, the customer is at the origin and the scene state has moved from 进门 to
            // 做冰淇淋.
            Assert.True(Vector3.Distance(Vector3.zero, customers.customer.transform.position) < 0.01f);

            customers.CustomerGoBuy();
            Assert.False(customers.NpcIsMoveEnd());
            Player.Seconds(1.1f);
            Assert.True(customers.NpcIsMoveEnd());
            customers.CustomerGoEat();
            Player.Seconds(1.1f);
            Assert.Equal(3f, customers.customer.transform.position.x, 3);
            customers.CustomerExit();
            Player.Seconds(1.2f);
            // Uses the implicit bool of a Unity object, which is false once it is destroyed, so
            // the customer is gone 1.2 s after CustomerExit.
            Assert.False(customers.customer);
            customers.Spawn();
            // The second spawn is numbered NpcItem2.
            Assert.Equal("NpcItem2", customers.customer.name);
        }

        [Fact]
        public void TheAudioManagerSwapsInTheLanguageAndStopsByKey()
        {
            // The audio bundle must be loaded, and a frame must pass, before clips can be played
            // by key.
            AssetBundleLoader.Main.LoadAssetBundle("audio", null);
            Player.Frame();
            AudioManager.Play("voice_$_hello");
            var main = GameObject.Find("[Audio Manager]").GetComponent<AudioSource>();
            // The main source on [Audio Manager] plays a clip named exactly as the key, $
            // included.
            Assert.Equal("voice_$_hello", main.clip.name);
            Assert.True(main.isPlaying);
            AudioManager.Play("ding", AudioPlayMode.Multiple);
            AudioManager.Play("ding", AudioPlayMode.Multiple);
            // Each Multiple play adds a child source, and Stop by key removes both.
            Assert.Equal(2, main.transform.childCount);
            AudioManager.Stop("ding");
            Assert.Equal(0, main.transform.childCount);
            AudioManager.Stop("voice_$_hello");
            Assert.False(main.isPlaying);
            AudioManager.Play("ding", AudioPlayMode.Multiple, true);
            AudioManager.Play("voice_$_hello");
            // StopAll stops the main source and removes the child source started with the extra
            // true argument.
            AudioManager.StopAll();
            Assert.False(main.isPlaying);
            Assert.Equal(0, main.transform.childCount);
            // Unloads the bundle so later tests start without it.
            AssetBundleLoader.Unload();
        }

        [Fact]
        public void FourCropsInTheBasketEndTheHarvest()
        {
            var basket = Scene.Play<BasketController>("@farm.txt", "frames 1");
            var harvest = Object.FindObjectOfType<HarvestState>();
            for (int i = 0; i < 4; i++)
            {
                // Before each crop, the basket must have finished showing the last one, so
                // isShowPlant is false.
                Assert.True(Scene.Until(() => !basket.isShowPlant, 3f), "ready for crop " + (i + 1));
                Play.Host.Act("call BasketController.ShowVegetable 草莓" + i);
                Assert.True(basket.isShowPlant);
                // A second ShowVegetable while a crop is showing passes an object named extra,
                // which the name count below does not match.
                basket.ShowVegetable(new GameObject("extra"));
            }
            Assert.True(Scene.Until(() => !harvest.gameObject.activeSelf, 3f), "the fourth crop ends the harvest");
            Assert.Equal(4, basket.transform.GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("草莓")));
            // The last crop, 草莓3, sits at x 3 to two decimal places.
            Assert.Equal(3f, basket.transform.Find("草莓3").position.x, 2);
        }

        [Fact]
        public void TheWalkerReportsItsSpeedAndHeadingToItsAnimator()
        {
            var walker = new GameObject("walker");
            var animator = walker.AddComponent<Animator>();
            var agent = walker.AddComponent<UnityEngine.AI.NavMeshAgent>();
            walker.AddComponent<NavMeshExtension.AgentAnimator>();
            Player.Frame();
            agent.SetDestination(new Vector3(10, 0, 0));
            Player.Frames(3);
            // After three frames, Speed equals 3.5, the default NavMeshAgent speed in Unity.
            // Direction is 0 for the target straight along x.
            Assert.Equal(3.5f, animator.GetFloat("Speed"), 2);
            Assert.Equal(0f, animator.GetFloat("Direction"), 1);
        }

        [Fact]
        public void TheAgePickerShowsThroughItsSingletonAndConfirmsThePickedAge()
        {
            int confirmed = 0;
            System.Action<int> ok = age => confirmed = age;
            // OnClickOk is static, so the handler is removed in finally even if an assertion
            // fails.
            AgeSelectWin.OnClickOk += ok;
            try
            {
                // the picker exists only as its prefab until the first Show makes it
                Scene.Play<ButtonEvent>("prefab 年龄选框/窗口", "prefab 年龄选框 AgeSelectWin", "prefab 年龄选框/ageButtonsContainer/四岁 UnityEngine.UI.Button ButtonEvent",
                    "prefab 年龄选框/ageButtonsContainer/四岁/图 UnityEngine.UI.Image", "set 图.sprite 4", "call AgeSelectWin.Show", "frames 18");
                // The picker is reached through its singleton Ins, which Show created from the
                // prefab.
                var picker = AgeSelectWin.Ins.gameObject;
                Assert.Equal("年龄选框(Clone)", picker.name);
                Assert.True(picker.activeSelf);
                // with no age picked (the age image has no sprite), the confirmation takes 2
                Play.Host.Act("call AgeSelectWin.ClickOK");
                Assert.Equal(2, confirmed);
                Player.Seconds(0.3f);
                AgeSelectWin.Show();
                Player.Seconds(0.6f);
                Assert.True(picker.activeSelf);
                // confirmButton is private and is read by reflection. It stays hidden until an age
                // button is clicked.
                var confirm = (UnityEngine.UI.Button)typeof(AgeSelectWin).GetField("confirmButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AgeSelectWin.Ins);
                Assert.False(confirm.gameObject.activeSelf);
                Pointer.Click(GameObject.Find("四岁"));
                Assert.True(confirm.gameObject.activeSelf);
                Pointer.Click(confirm.gameObject);
                Assert.Equal(4, confirmed);
                Player.Seconds(0.3f);
                // The picker hides 0.3 s after the confirm.
                Assert.False(picker.activeSelf);
            }
            finally
            {
                AgeSelectWin.OnClickOk -= ok;
            }
        }

        [Fact]
        public void TheDialogueFileMapsItsItemsAttributesAndAudio()
        {
            var xml = "<DialogCfg><Item character=\"奇奇\" animation=\"talk\"><content><simplified>你好</simplified><traditional>妳好</traditional></content><audio>hello</audio></Item>"
                + "<Item character=\"顾客\" animation=\"idle\"><audio>buy</audio></Item></DialogCfg>";
            // DeserializeXml takes UTF-8 bytes. Each Item maps its attributes to character and
            // animation, and its audio element to audioName.
            var cfg = Utility.DeserializeXml<DialogCfg>(System.Text.Encoding.UTF8.GetBytes(xml));
            Assert.Equal(new[] { "奇奇", "顾客" }, cfg.items.Select(i => i.character));
            Assert.Equal("talk", cfg.items[0].animation);
            // content.traditional comes from the nested traditional element inside content.
            Assert.Equal("妳好", cfg.items[0].content.traditional);
            Assert.Equal("buy", cfg.items[1].audioName);
        }
    }
}
