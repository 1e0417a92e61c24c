/*
 * Wires the map, game and answer-report buttons, and shows the cloud backdrop that matches the
 * screen type. Button handlers stop sounds by group through SoundControl before changing pages.
 * The answer-report button pauses the map timer and sets the page state to the parent center. If
 * opening fails, it restores the timer and map state at once; after success, a 0.1 s polling
 * coroutine restores them once it sees the parent panel hidden.
 */
using UnityEngine;
using System.Collections;
using Talmenix.Alvedex;
using UnityEngine.EventSystems;
using Talmenix.Alvedex.RevolvingRestaurant;

namespace KaoKaoNi
{
    /// <summary>
    /// UI控制
    /// </summary>
    public class UIControl : Singleton<UIControl>
    {
        [Header("地图返回按钮")]
        public GameObject _mapBackButton;
        [Header("游戏返回按钮")]
        public GameObject _gameBackButton;
        [Header("答题报考按钮")]
        public GameObject _answerResultButton;
        [Header("4X3云")]
        public GameObject _cloud43;
        [Header("16X9云")]
        public GameObject _cloud169;
        [Header("2X1云")]
        public GameObject _cloud21;

        void Start()
        {
            // All three clouds are hidden first so that only the matching one stays active; a
            // screen type not listed leaves none shown.
            _cloud43.SetActive(false);
            _cloud169.SetActive(false);
            _cloud21.SetActive(false);
            switch (GameMain.Instance.CurrentScreenType)
            {
                case ScreenType.Screen4X3:
                    _cloud43.SetActive(true);
                    break;
                case ScreenType.Screen16X9:
                    _cloud169.SetActive(true);
                    break;
                case ScreenType.Screen2X1:
                    _cloud21.SetActive(true);
                    break;
                default:
                    break;
            }

            MyEventTriggerListener.Get(_mapBackButton).onClick = ClickMapBackButton;
            MyEventTriggerListener.Get(_gameBackButton).onClick = ClickGameBackButton;
            MyEventTriggerListener.Get(_answerResultButton).onClick = ClickAnswerResultButton;

        }

        void ClickMapBackButton(PointerEventData evenData)
        {
            // On the egg page only effects are stopped before returning to the map; on any other
            // page all sounds are cleared, the click sound plays and the main scene loads.
            if (GameMain.Instance._pageState == PageState.扭蛋界面)
            {
                SoundControl.Instance.DestroyAllSound(SoundID.音效);
                EggPage.Instance.BackMap();
            }
            else
            {
                SoundManager.Main.ClearSound();
                SoundManager.Main.PlayFromResource("音效/", "00通用点击");
                FindObjectOfType<Talmenix.Framework.Extension.ScreenPrinter>().enabled = true;
                Talmenix.Alvedex.Utility.LoadLevel("新主场景", "loading");
            }
        }

        void ClickGameBackButton(PointerEventData evenData)
        {
            SoundControl.Instance.DestroyAllSound(SoundID.音效);
            SoundControl.Instance.Play(SoundType.关卡界面按钮);
            AnswerTitleControl.Instance.BackMap();
        }

        void ClickAnswerResultButton(PointerEventData evenData)
        {
            SoundControl.Instance.DestroyAllSound(SoundID.语音);
            // InIt resets the head only if it is mid-speech; the voice stop above has already
            // ended its audio.
            MapControl.Instance._qiqiHead.GetComponent<Move>().InIt();
            SoundControl.Instance.Play(SoundType.关卡界面按钮);
            MapControl.Instance.StopCountTime();
            GameMain.Instance._pageState = PageState.家长中心;
            ParentsSystem.Instance.Open("答题报告", (bool isSuccess) =>
            {
                if (isSuccess)
                {
                    StartCoroutine("CheckParentClose");
                }
                else
                {
                    MapControl.Instance.StartCountTime();
                    GameMain.Instance._pageState = PageState.地图界面;
                }
            });
        }

        IEnumerator CheckParentClose()
        {
            // One WaitForSeconds instance is reused for the first delay and for every 0.1 s poll.
            YieldInstruction waitForSeconds = new WaitForSeconds(0.1f);
            yield return waitForSeconds;
            while (true)
            {
                if (!ParentsSystem.Instance.mIsVisiable)
                {
                    // StopCoroutine by name ends this coroutine at its next yield, so the timer
                    // and page state are restored only once.
                    StopCoroutine("CheckParentClose");
                    MapControl.Instance.StartCountTime();
                    GameMain.Instance._pageState = PageState.地图界面;
                }
                yield return waitForSeconds;
            }
        }
    }
}
