/*
 * Plays the Nian pairs game through its controllers' singletons. Game starts a run with a chosen
 * time-bar length, and Match clicks a random item and its partner to make one pair. The tests
 * check the Nian's attack at the fifth match (a shuffle or a fog), the two freezes after the
 * eighth and tenth matches and how each one ends, the win after twelve matches, and the loss when
 * the time runs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talmenix.Alvedex.SpringFestival;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Talmenix.Tests
{
    using GameState = Talmenix.Alvedex.SpringFestival.GameState;
    using SoundController = Talmenix.Alvedex.SpringFestival.SoundController;

    /// <summary>The Nian pairs game: matches attack the Nian through its shuffle and two freezes to the win, and the time bar's end loses.</summary>
    public class NianGameTests
    {
        public NianGameTests()
        {
            Player.Reset();
        }

        /// <summary>
        /// The duration is set in the action list before the first frame, so the time bar starts
        /// with it.
        /// </summary>
        static PlayGameContrller Game(int seconds)
        {
            return Scene.Play<PlayGameContrller>("@nian.txt", "set TimeBarController.Durition " + seconds, "frames 1");
        }

        static void Match()
        {
            var items = ItemsController.Instance;
            var one = items.GetRandomItem();
            var two = items.FindSameItemData(one);
            Pointer.Click(one.gameObject);
            Pointer.Click(two.gameObject);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void TwelvePairsDriveTheNianOutThroughItsShuffleOrFogAndBothFreezes(int attackType)
        {
            var game = Game(120);
            Player.Frames(1);
            Assert.Equal(GameState.开始游戏, game.State);
            var nian = NianController.Instance;
            nian.AttackType = attackType;
            var items = ItemsController.Instance;
            for (int hit = 1; hit <= 12; hit++)
            {
                Match();
                // AttackedCount is one behind the match number, because it starts at −1 before any
                // match.
                Assert.Equal(hit - 1, nian.AttackedCount);
                if (hit == 5)
                {
                    Player.Frame();
                    // The second of the two matches in a frame only sets the attack after a frame.
                    // AttackType 0 gives 打乱, and 1 gives 雾; the fog is cleared with a click after
                    // 1.2 s.
                    Assert.Equal(attackType == 0 ? NianAttackType.打乱 : NianAttackType.雾, nian.CurrentAttackType);
                    Player.Seconds(1.2f);
                    if (attackType == 1)
                        Pointer.Click(EffectController.Instance.FogEffect);
                }
                if (hit == 8 || hit == 10)
                {
                    Player.Frames(2);
                    Assert.True((hit == 8 ? items.AllIce : items.PartIce).activeSelf, "frozen after hit " + hit);
                    // Ten random taps break either freeze. The timer text changing over the next
                    // 1.1 s shows the time bar runs again.
                    for (int tap = 0; tap < 10; tap++)
                        Pointer.Click(items.GetRandomItem().gameObject);
                    Assert.False(items.AllIce.activeSelf || items.PartIce.activeSelf, "the ice breaks after hit " + hit);
                    string clock = TimeBarController.Instance.NumText.text;
                    Player.Seconds(1.1f);
                    Assert.NotEqual(clock, TimeBarController.Instance.NumText.text);
                }
            }
            Assert.Equal(GameState.成功, game.State);
            // A fill below 0.05 on the life bar's first child shows the Nian is nearly drained at
            // the win.
            Assert.True(NianLife.Instance.transform.GetChild(0).GetComponent<Image>().fillAmount < 0.05f);
        }

        [Fact]
        public void TheShortFreezeThawsAfterItsSixSecondsWhileTheLongOneWaitsForTheTaps()
        {
            Game(120);
            Player.Frames(1);
            var nian = NianController.Instance;
            nian.AttackType = 0;
            var items = ItemsController.Instance;
            for (int hit = 1; hit <= 10; hit++)
            {
                Match();
                Assert.Equal(hit - 1, nian.AttackedCount);
                if (hit == 5)
                    Player.Seconds(1.2f);
                if (hit == 8 || hit == 10)
                {
                    Player.Frames(2);
                    string clock = TimeBarController.Instance.NumText.text;
                    // After seven seconds without taps, the freeze from match 8 (AllIce) has
                    // thawed and the clock moves again. The freeze from match 10 (PartIce) is
                    // still on and the clock is stopped.
                    Player.Seconds(7f);
                    Assert.Equal(hit == 10, (hit == 8 ? items.AllIce : items.PartIce).activeSelf);
                    Assert.Equal(hit == 10, clock == TimeBarController.Instance.NumText.text);
                }
            }
        }

        [Fact]
        public void ASelectionOfAnotherKindStartsANewPairAndTheEndOfTheTimeLoses()
        {
            var game = Game(3);
            Player.Frames(1);
            var items = ItemsController.Instance.Items;
            Pointer.Click(items[0].gameObject);
            Pointer.Click(items[2].gameObject);
            // A second click on another kind does not attack. It makes that item the new
            // selection, and AttackedCount stays at −1.
            Assert.Equal(items[2], game.selectedItem);
            Assert.Equal(-1, NianController.Instance.AttackedCount);
            // With a 3-second bar, the game is still on at 2.9 s and lost by 3.1 s, and the timer
            // reads "00".
            Player.Seconds(2.9f);
            Assert.Equal(GameState.开始游戏, game.State);
            Player.Seconds(0.2f);
            Assert.Equal(GameState.失败, game.State);
            Assert.Equal("00", TimeBarController.Instance.NumText.text);
        }
    }
}
