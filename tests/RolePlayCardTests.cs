using System.Collections.Generic;
using System.Linq;
using Talmenix.Alvedex;
using Talmenix.Alvedex.RevolvingRestaurant;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The role-play card pick: two other animals, a picked one opens the card bag and a card chooses the game.</summary>
    public class RolePlayCardTests
    {
        public RolePlayCardTests()
        {
            Player.Reset();
        }

        static float Playing(string name)
        {
            return SoundManager.Main.SearchSound(name).Last().audioSource.clip.length;
        }

        [Fact]
        public void APickedAnimalOpensTheBagAndACardChoosesItsGame()
        {
            var types = new[] { "刺猬", "河马", "大笨熊", "长颈鹿" }.Select(n =>
            {
                var prefab = Resources.Load<GameObject>("动物" + n);
                if (prefab.GetComponent<AnimalSelf>() == null)
                {
                    prefab.AddComponent<Animator>();
                    prefab.AddComponent<AudioSource>();
                    prefab.AddComponent<AnimalSelf>()._name = n;
                }
                return prefab;
            }).ToList();
            new GameObject("QIQI", typeof(Animator), typeof(AudioSource)).AddComponent<AnimalSelf>()._name = "奇奇";
            new GameObject("MIAOMIAO", typeof(Animator), typeof(AudioSource)).AddComponent<AnimalSelf>()._name = "妙妙";
            new GameObject("LeftPosition").transform.position = new Vector3(-2, 0, 0);
            new GameObject("RightPosition").transform.position = new Vector3(2, 0, 0);
            new GameObject("Main Camera").AddComponent<Camera>();
            var scripts = new GameObject("Scripts");
            scripts.SetActive(false);
            scripts.AddComponent<KMain>()._soundConfigFile = new TextAsset("{\"超市\":\"超市购物\"}");
            var cards = scripts.AddComponent<KCardManager>();
            cards._bag = new GameObject("书包");
            cards._cards = new List<GameObject> { new GameObject("超市"), new GameObject("医院") };
            cards._cards[1].transform.position = new Vector3(1, 1, 0);
            var animals = scripts.AddComponent<KAnimalManager>();
            animals._animalTypes = types;
            animals._tx1 = new GameObject("tx1");
            scripts.SetActive(true);
            Player.Frame();

            var others = Object.FindObjectsOfType<AnimalSelf>().Where(a => a.name.EndsWith("(Clone)")).ToList();
            Assert.Equal(2, others.Count);
            Assert.NotEqual(others[0]._name, others[1]._name);
            Player.Seconds(6f);

            var picked = others[0];
            Pointer.Click(picked.gameObject);
            Player.Seconds(3.6f);
            Assert.True(cards._bag.activeSelf);
            Player.Seconds(0.6f);
            Pointer.Click(cards._bag);
            Assert.Equal(6f, Playing("合并"), 2);
            Assert.False(cards._bag.activeSelf);
            Player.Seconds(1.1f);
            Assert.Equal(new Vector3(1, 1, 0), cards._cards[1].transform.position);
            Assert.True(animals._tx1.activeSelf);

            Pointer.Click(cards._cards[0]);
            Assert.Equal("超市", KMain._instance._gameName);
            Assert.False(animals._tx1.activeSelf);
            Player.Seconds(1.1f);
            Assert.Equal(2f, Playing("合并"), 2);
        }
    }
}
