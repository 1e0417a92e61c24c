/*
 * Lets the player switch between three mini-games by button. Start wires each button to CreateGame
 * with its GameType. CreateGame first destroys the previous instance and stops all sounds through
 * SoundManager. It then instantiates the prefab for the chosen type and keeps it in CurrentGame,
 * so switching games through this path leaves one game instance alive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class CloudGamecontrol : MonoBehaviour
    {
        /// <summary>
        /// 煮姜茶游戏
        /// </summary>
        [Header("煮姜茶游戏")]
        public GameObject Makegingertea;

        /// <summary>
        /// 连连看游戏
        /// </summary>
        [Header("连连看游戏")]
        public GameObject Linematch;

        /// <summary>
        /// 拼图游戏
        /// </summary>
        [Header("拼图游戏")]
        public GameObject Puzzle;

        public Button Makegingerteabtn;
        public Button Linematchbtn;
        public Button puzzlechbtn;
        #region
        /// <summary>
        /// Holds the live game instance that the next CreateGame call will destroy.
        /// </summary>
        public GameObject CurrentGame { get; set; }
        void Start()
        {
            Makegingerteabtn.onClick.AddListener(() => {
                CreateGame(GameType.煮姜茶);
            });
            Linematchbtn.onClick.AddListener(() => {
                CreateGame(GameType.连连看);
            });
            puzzlechbtn.onClick.AddListener(() => {
                CreateGame(GameType.拼图);
            });
        }


        void OnGUI()
        {
        }
        #endregion
        #region
        private void CreateGame(GameType _gametype)
        {
            // Teardown happens before spawning, so the old game and its sounds never overlap the
            // new one.
            if (CurrentGame != null)
            {
                Destroy(CurrentGame);
                SoundManager.Main.DestoryAllSound();
            }
            switch (_gametype)
            {
                case GameType.连连看:
                    CurrentGame = Instantiate(Linematch);
                    break;
                case GameType.煮姜茶:
                    CurrentGame = Instantiate(Makegingertea); 
                    break;
                case GameType.拼图:
                    CurrentGame = Instantiate(Puzzle);
                    break;
                // Any other GameType spawns nothing.
                default:
                    break;
            }
        }
        #endregion
    }
}
