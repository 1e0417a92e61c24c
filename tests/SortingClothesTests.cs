/*
 * Runs one whole pass of the clothes-sorting scene, started through GameMain. A setup callback
 * runs before the scene's controllers wake and builds the sound clips, a main camera, two foldable
 * pieces, a folded shirt with a trigger child, and a shelf to drop it on. The test then taps the
 * folds in order and drags the shirt first to a wrong spot and then to the shelf. Last, it answers
 * the speech listener. Each stage waits with Scene.Until under a time limit, so every later assert
 * relies on the earlier stages having finished, and the `clothes` local is only usable once the
 * callback has filled it.
 */
using System.Linq;
using SortingClothes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>Sorting clothes from QiQi's entrance to the spoken line and back to the main room.</summary>
    public class SortingClothesTests
    {
        public SortingClothesTests()
        {
            // xUnit builds a new instance for each fact, so this reset runs before every test.
            Player.Reset();
        }

        /// <summary>
        /// The BoxCollider is what lets taps and drags hit the piece at its world position.
        /// </summary>
        static GameObject Piece(string name, Vector3 at)
        {
            var piece = new GameObject(name, typeof(BoxCollider));
            piece.transform.position = at;
            return piece;
        }

        /// <summary>
        /// The frame after the press lets the press register before the pointer moves, and the
        /// three held frames let the piece follow before the release. This relies on Camera.main,
        /// which is the object tagged MainCamera in the setup.
        /// </summary>
        static void Drag(Transform piece, Vector3 to)
        {
            Input.SetMouse(Camera.main.WorldToScreenPoint(piece.position));
            Input.PressMouse(0);
            Player.Frame();
            Input.SetMouse(Camera.main.WorldToScreenPoint(to));
            Player.Frames(3);
            Input.ReleaseMouse(0);
            Player.Frame();
        }

        [Fact]
        public void FoldPutAwaySayTheLineAndGoBackToTheRoom()
        {
            ClothesControl clothes = null;
            var game = Scene.Start<GameMain>(() =>
            {
                var sound = Scene.Asleep<SoundControl>();
                // 44100 samples at 44100 Hz makes a one-second clip.
                sound._bgAudioClip = AudioClip.Create("bg", 44100, 1, 44100, false);
                // Twenty clips named "1" to "20" plus one named by a whole sentence, 21 in all.
                // Each is 4410 samples at 44100 Hz, so each plays for 0.1 s.
                sound._voiceList = Enumerable.Range(1, 20).Select(i => i.ToString()).Append("咦你去哪儿啦怎么不说话呀哈哈哈我们回客厅玩吧")
                    .Select(n => AudioClip.Create(n, 4410, 1, 44100, false)).ToList();
                sound._soundList = new[] { "03003", "03004", "03007", "03008", "01002" }.Select(n => AudioClip.Create(n, 4410, 1, 44100, false)).ToList();
                var eye = new GameObject("Main Camera").AddComponent<Camera>();
                eye.tag = "MainCamera";
                // The camera at z = -10 faces the pieces at z = 0, so both the world-to-screen
                // conversion in Drag and the taps land on them.
                eye.transform.position = new Vector3(0, 0, -10);
                clothes = Scene.Asleep<ClothesControl>();
                // Index i places piece i at x = i * 2, so the first piece is at the origin and the
                // second at (2, 0, 0). Tap positions below depend on this.
                clothes._foldClothes = new[] { "衬衫", "裤子" }.Select((n, i) => Piece(n, new Vector3(i * 2, 0, 0)).AddComponent<Animator>()).ToList();
                // The voices pair with the fold pieces by index: voice 0 asks for piece 0.
                clothes._foldVoices = new[] { VoiceType.袖子折一折, VoiceType.左右裤腿对整齐 }.ToList();
                var shirt = Piece("叠好的衬衫", new Vector3(0, -2, 0));
                shirt.AddComponent<Rigidbody>();
                shirt.AddComponent<Information>();
                var touch = new GameObject("叠好衣服碰撞", typeof(BoxCollider));
                touch.GetComponent<BoxCollider>().isTrigger = true;
                // Passing false keeps local coordinates, so the trigger sits at the shirt's own
                // origin at (0, -2, 0).
                touch.transform.SetParent(shirt.transform, false);
                // The shelf at (3, 2, 0) is the only put place, and the correct drag below ends
                // exactly there.
                var shelf = Piece("衣柜上层", new Vector3(3, 2, 0));
                shelf.GetComponent<BoxCollider>().isTrigger = true;
                clothes._putClothes = new[] { shirt.transform }.ToList();
                clothes._putPlaces = new[] { shelf.AddComponent<Hit>() }.ToList();
                clothes._putVoices = new[] { VoiceType.叠好的衣服要放在最上面哦 }.ToList();
                new GameObject("左上角返回按钮", typeof(UnityEngine.UI.Button));
            }, "Sound SortingClothes.SoundControl", "QiQi SortingClothes.QIQIControl", "_qiqi1/衣服 Animator", "_qiqi2/衣服 Animator",
               "Cameras SortingClothes.CameraControl", "Clothes SortingClothes.ClothesControl", "Effect SortingClothes.EffectControl", "UI SortingClothes.UIControl");

            var qiqi = QIQIControl.Instance;
            // Waits up to 6 s for the first piece to show while its fold voice plays.
            Assert.True(Scene.Until(() => clothes._foldClothes[0].gameObject.activeSelf && SoundControl.Instance.IsPlaying(VoiceType.袖子折一折), 6f), "the first fold is asked for");
            // Tapping the second piece before the first is folded must not move on, so the second
            // fold voice stays silent.
            Scene.Tap(new Vector3(2, 0, 0));
            Assert.False(SoundControl.Instance.IsPlaying(VoiceType.左右裤腿对整齐));
            Scene.Tap(Vector3.zero);
            Assert.True(SoundControl.Instance.IsPlaying(VoiceType.左右裤腿对整齐));
            Scene.Tap(new Vector3(2, 0, 0));
            Assert.True(Scene.Until(() => qiqi._qiqi2.activeSelf, 1f), "the fold ends with QiQi holding the folded clothes");

            var shirtPiece = clothes._putClothes[0];
            Assert.True(Scene.Until(() => SoundControl.Instance.IsPlaying(VoiceType.一起帮衣服放到正确的位置上吧), 7f), "at the wardrobe");
            Player.Seconds(0.2f);
            // (-3, 2, 0) misses the shelf at (3, 2, 0). This plays the hint voice, and within 0.6
            // s the shirt returns to its starting y of -2.
            Drag(shirtPiece, new Vector3(-3, 2, 0));
            Assert.True(SoundControl.Instance.IsPlaying(VoiceType.叠好的衣服要放在最上面哦));
            Player.Seconds(0.6f);
            Assert.Equal(-2f, shirtPiece.position.y, 2);
            Drag(shirtPiece, new Vector3(3, 2, 0));
            // A drop on the shelf snaps the shirt to the shelf's exact position.
            Assert.Equal(new Vector3(3, 2, 0), shirtPiece.position);

            var listener = game.slc;
            Assert.True(Scene.Until(() => listener.isListening, 1f), "the spoken line is listened for");
            // An empty heard line counts as silence. Listening stops, then must restart within 10
            // s.
            Play.Host.Act("call SpeechListenerControl.Hear \"\"");
            Assert.False(listener.isListening);
            Assert.True(Scene.Until(() => listener.isListening, 10f), "after silence the line is asked for again");
            // The expected line ends listening, plays the praise voice, and leads to the "loading"
            // scene with the next scene name set and the log skip flag raised.
            listener.Hear("衣服好整齐");
            Assert.False(listener.isListening);
            Assert.True(SoundControl.Instance.IsPlaying(VoiceType.你说的真棒我们一起回客厅玩吧));
            Assert.True(Scene.Until(() => SceneManager.GetActiveScene().name == "loading", 5f), "back to the main room");
            Assert.Equal("新主场景", LoadingManager.nextSceneName);
            Assert.True(UserLogCollection.UserLogCollectionSystem.isSkip);
        }
    }
}
