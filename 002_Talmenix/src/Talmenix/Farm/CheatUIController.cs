/*
 * Shows override buttons for the current farm step: three for watering, two for catching bugs,
 * none otherwise. A click stores the choice (1–3) in RandomCount and hides every button; reading
 * RandomCount is left to other code.
 */
using Talmenix.Alvedex;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Farm
{
    public class CheatUIController : Talmenix.Alvedex.Singleton<CheatUIController>
    {
        public Button Cheat1;
        public Button Cheat2;
        public Button Cheat3;

        /// <summary>
        /// -1 means no choice yet. Init does not reset it, so an earlier choice stays until
        /// overwritten.
        /// </summary>
        public int RandomCount = -1;
        
        void Start()
        {
        }

        void Update()
        {
        }

        public void Init(FarmGameState framGameState)
        {
            // Clearing listeners first keeps repeated Init calls from stacking handlers on the
            // same button.
            Cheat1.onClick.RemoveAllListeners();
            Cheat2.onClick.RemoveAllListeners();
            Cheat3.onClick.RemoveAllListeners();

            if (framGameState == FarmGameState.浇水)
            {
                Cheat1.gameObject.SetActive(true);
                Cheat2.gameObject.SetActive(true);
                Cheat3.gameObject.SetActive(true);

                // The label is found as a child named "Text" under each button.
                Cheat1.transform.Find("Text").gameObject.GetComponent<Text>().text = "下雨";
                Cheat2.transform.Find("Text").gameObject.GetComponent<Text>().text = "洒水喷头";
                Cheat3.transform.Find("Text").gameObject.GetComponent<Text>().text = "水壶";


                Cheat1.onClick.AddListener(() =>
                {
                    RandomCount = 1;
                    CloseBtn();
                });
                Cheat2.onClick.AddListener(() =>
                {
                    RandomCount = 2;
                    CloseBtn();
                });
                Cheat3.onClick.AddListener(() =>
                {
                    RandomCount = 3;
                    CloseBtn();
                });

            }
            else if (framGameState == FarmGameState.捉虫)
            {

                Cheat1.gameObject.SetActive(true);
                Cheat2.gameObject.SetActive(true);
                Cheat3.gameObject.SetActive(false);

                Cheat1.transform.Find("Text").gameObject.GetComponent<Text>().text = "农药";
                Cheat2.transform.Find("Text").gameObject.GetComponent<Text>().text = "虫拍";

                // The values 1 and 2 repeat those used for watering; their meaning depends on the
                // step.
                Cheat1.onClick.AddListener(() =>
                {
                    RandomCount = 1;
                    CloseBtn();
                });
                Cheat2.onClick.AddListener(() =>
                {
                    RandomCount = 2;
                    CloseBtn();
                });


            }
            else
            {
                Cheat1.gameObject.SetActive(false);
                Cheat2.gameObject.SetActive(false);
                Cheat3.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the buttons but keeps their listeners until the next Init.
        /// </summary>
        public void CloseBtn()
        {
            Cheat1.gameObject.SetActive(false);
            Cheat2.gameObject.SetActive(false);
            Cheat3.gameObject.SetActive(false);
        }
    }
}
