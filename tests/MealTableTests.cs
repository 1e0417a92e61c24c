/*
 * Runs the meal table from mealtable.txt: which foods are laid on the plates, how a dragged food
 * is eaten at the mouth or sent back, what a chilli's eating triggers, and how the table's speech
 * listener hears the closing reply and ends the meal. Foods are fed through Feed, which drags them
 * to the mouth's screen point one frame per step; time then runs with Player.Seconds so the
 * table's animations and checks can finish.
 */
using System.Collections.Generic;
using System.Linq;
using CommonSpeechListener;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>The meal table: the foods laid on the plates, and the spoken reply heard through the table's listener.</summary>
    public class MealTableTests
    {
        public MealTableTests()
        {
            Player.Reset();
        }

        static GameManager Table(params string[] more)
        {
            // Extra script lines go after the scene file and before one frame, so they apply
            // before the table's first update.
            return Scene.Play<GameManager>(new[] { "@mealtable.txt" }.Concat(more).Append("frames 1").ToArray());
        }

        /// <summary>A finger from the food to a point of the screen: the table follows the touch.</summary>
        static void Feed(GameObject food, Vector3 screen)
        {
            // The drag offset is the target point minus the food's current screen point, in three
            // steps with one frame per step.
            Pointer.Drag(food, (Vector2)screen - Pointer.ScreenOf(food), 3, Player.Frame);
        }

        [Fact]
        public void ThePlatesHoldOneSurpriseAndDistinctFoodsOfTheHourAndTheReplyEndsTheMeal()
        {
            var table = Table();
            Player.Seconds(1f);
            // Splitting at '(' removes the "(Clone)" suffix, so the names can be compared with the
            // food names.
            var foods = GameObject.Find("FoodContainer").transform.Cast<Transform>().Select(t => t.name.Split('(')[0]).ToList();
            Assert.Equal(3, foods.Count);
            Assert.Single(foods, "惊喜蛋糕");
            // From 11 o'clock the plates hold 米饭 and 青菜, before that 包子 and 鸡蛋; the comparison is
            // sorted.
            var regular = System.DateTime.Now.Hour >= 11 ? new[] { "米饭", "青菜" } : new[] { "包子", "鸡蛋" };
            Assert.Equal(regular, foods.Where(f => f != "惊喜蛋糕").OrderBy(f => f));

            var speech = table.tableSpeech;
            Player.Seconds(3f);
            speech.StartSpeech();
            // The reply 我吃饱啦 stops the listener and returns to the main room through the loading
            // scene, with 新主场景 as the next scene.
            speech.Hear("我吃饱啦");
            Assert.False(speech.isListening);
            Assert.True(Scene.Until(() => SceneManager.GetActiveScene().name == "loading", 5f), "back to the main room");
            Assert.Equal("新主场景", LoadingManager.nextSceneName);
        }

        [Fact]
        public void AFoodDroppedAtTheOpenMouthIsEatenAndOneDroppedElsewhereGoesBack()
        {
            Table();
            Player.Seconds(3f);
            var container = GameObject.Find("FoodContainer").transform;
            var food = container.GetChild(0).gameObject;
            var other = container.GetChild(1).gameObject;
            var mouth = Camera.main.WorldToScreenPoint(GameObject.Find("MouthPosition").transform.position);

            Vector3 home = other.transform.position;
            // A food dropped three units to the right of its place goes back to exactly where it
            // started.
            Feed(other, Camera.main.WorldToScreenPoint(home + new Vector3(3, 0, 0)));
            Player.Seconds(0.5f);
            Assert.Equal(home, other.transform.position);

            // A food dropped on the mouth is destroyed; the other food is left in place.
            Feed(food, mouth);
            Player.Seconds(0.5f);
            Assert.False(food);
            Assert.True(other);
        }

        [Fact]
        public void AFoodFedWhileKikiGreetsLeavesHerEntranceToCome()
        {
            var table = Table();
            var food = GameObject.Find("FoodContainer").transform.GetChild(0).gameObject;
            // The food becomes draggable while Kiki is still greeting, so it can be fed before her
            // entrance ends.
            Assert.True(Scene.Until(() => food.GetComponent<FoodDrag>() != null, 5f), "the foods can be dragged while she greets");
            Feed(food, Camera.main.WorldToScreenPoint(GameObject.Find("MouthPosition").transform.position));
            Player.Seconds(2f);
            // Two seconds after the feeding, "In" is still set, so her entrance is still to come.
            Assert.True(table.animator.GetBool("In"));
        }

        [Fact]
        public void AChilliEatenBringsItsHotEffects()
        {
            // These lines add a chilli plate and make it the surprise type.
            var table = Table("prefab 辣椒盘/辣椒", "set GameManager.surpiseTypes 辣椒盘");
            Player.Seconds(3f);
            var chilli = GameObject.Find("辣椒");
            Feed(chilli, Camera.main.WorldToScreenPoint(GameObject.Find("MouthPosition").transform.position));
            // Eating the chilli clones both of the table's hot effect prefabs into the scene.
            Assert.NotNull(GameObject.Find(table.LJTXZBMH.name + "(Clone)"));
            Assert.NotNull(GameObject.Find(table.LJTXTSMY.name + "(Clone)"));
        }

        [Fact]
        public void WhenEverythingIsEatenTheTableListensForTheReply()
        {
            var table = Table();
            Player.Seconds(3f);
            var mouth = Camera.main.WorldToScreenPoint(GameObject.Find("MouthPosition").transform.position);
            // Every food on the plates is fed, the cup (beizi) last, with seven seconds after each
            // so the eating finishes.
            var foods = GameObject.Find("FoodContainer").transform.Cast<Transform>().Select(t => t.gameObject).Append(table.beizi).ToList();
            foreach (var food in foods)
            {
                Feed(food, mouth);
                Player.Seconds(7f);
            }
            // The scene's animator controller goes to EndSpake once END is set.
            Assert.True(table.animator.GetBool("END"));
            table.animator.Play("EndSpake");
            Assert.True(Scene.Until(() => table.tableSpeech.isListening, 15f), "the table listens once all is eaten");
        }
    }
}
