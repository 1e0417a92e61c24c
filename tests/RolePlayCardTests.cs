/*
 * Plays the role-play scene from its script and follows a single pick. The two spawned animals
 * must have different names. Clicking one opens the card bag, clicking the bag plays a six-second
 * "合并" sound and lays out the cards, and clicking "超市" chooses the game and plays a two-second
 * "合并" sound.
 */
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

        /// <summary>
        /// Returns the clip length of the last "合并" match, so the test can tell which voice is
        /// playing from its duration.
        /// </summary>
        static float Playing(string name)
        {
            return SoundManager.Main.SearchSound(name).Last().audioSource.clip.length;
        }

        [Fact]
        public void APickedAnimalOpensTheBagAndACardChoosesItsGame()
        {
            Scene.Play<KMain>("@roleplay.txt", "frames 1");
            var cards = KCardManager._instance;
            var animals = KAnimalManager._instance;
            // Unity names instantiated copies with a "(Clone)" suffix, so only the spawned animals
            // are counted, not the scene's own animal.
            var others = Object.FindObjectsOfType<AnimalSelf>().Where(a => a.name.EndsWith("(Clone)")).ToList();
            Assert.Equal(2, others.Count);
            Assert.NotEqual(others[0]._name, others[1]._name);
            Player.Seconds(6f);

            var picked = others[0];
            // The 6 s wait before the click and the 3.6 s after it give the intro and the pick
            // animation time to open the bag.
            Play.Host.Act("click " + picked.name);
            Player.Seconds(3.6f);
            Assert.True(cards._bag.activeSelf);
            Player.Seconds(0.6f);
            Play.Host.Act("click 书包");
            Assert.Equal(6f, Playing("合并"), 2);
            Assert.False(cards._bag.activeSelf);
            Player.Seconds(1.1f);
            // After 1.1 s the second card has moved to its layout point (1, 1, 0), and _tx1 is
            // shown with the cards.
            Assert.Equal(new Vector3(1, 1, 0), cards._cards[1].transform.position);
            Assert.True(animals._tx1.activeSelf);

            Play.Host.Act("click 超市");
            Assert.Equal("超市", KMain._instance._gameName);
            // Choosing a card records its name as the game and hides _tx1 at once.
            Assert.False(animals._tx1.activeSelf);
            Player.Seconds(1.1f);
            Assert.Equal(2f, Playing("合并"), 2);
        }
    }
}
