/*
 * Controls the main room's first-level button panel and the overlays opened over it. The panel
 * rests at _startPosition when shown and at _endPosition when hidden. UIShowMove and UICloseMove
 * tween between these two positions, guarded by two flags so that repeat calls are ignored and
 * each move can interrupt the other. Start fills the buttons array that the show, close and age
 * methods use, so those methods need Start to have run. Button clicks play a description voice
 * whose callback opens the matching scene through Kiki's transition, downloading bundles first
 * where needed. The rest covers shake hints, a one-shot back button, the guide mask and
 * instantiating the age and intro prefabs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Talmenix.Framework.Extension;
using System.Collections;
using System.Linq;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class MainUIManage : Singleton<MainUIManage>
    {
        [Header("一级UI按钮")]
        public RectTransform _rectTransform;
        private Vector2 _startPosition;
        private Vector2 _endPosition
        {
            // Sits 2.5 panel heights below the shown position: with a start of (0, 100) and a
            // height of 200 it is (0, -400).
            get { return _startPosition - new Vector2(0, 2.5f * _rectTransform.sizeDelta.y); }
        }
        /// <summary>
        /// True while a show or close tween runs; each flag is cleared in its own tween's
        /// OnComplete.
        /// </summary>
        bool _isShowMoving;
        bool _isCloseMoving;

        /// <summary>
        /// Set when a button starts its description voice and cleared by the click handler that
        /// voice calls back.
        /// </summary>
        public bool _isClickPlayAudio;

        [Header("年龄UI预置")]
        public GameObject _addressManage;

        /// <summary>
        /// Button names shown for high age; any name in neither list, such as 太空城, is hidden by
        /// AgeShowButtons.
        /// </summary>
        private string[] _highAgeBtnList = {
            "游戏",
            "故事",
            "智慧岛",
            "视频"
        };
        private string[] _lowAgeBtnList = {
            "视频",
            "游戏",
            "故事",
            "学习"
        };


        [Header("开场引导")] 
        public GameObject _newIntroduceEntry;

        public Transform _canvas; // 父级 
        [SerializeField]
        RectTransform _guideMask;
        public Button _backBtn;
        public Action backBtnClickEvent;
        /// <summary>
        /// Filled once in Start, including inactive buttons; null until then.
        /// </summary>
        Button[] buttons;

        void Awake()
        {
            // The iPad scaling runs before _startPosition is captured, so the shown position is
            // the scaled one.
            if (SystemPlugin.IsIPad())
            {
                _rectTransform.anchoredPosition = _rectTransform.anchoredPosition * 0.8f;
                _rectTransform.localScale = _rectTransform.localScale * 0.8f;
            }

            _startPosition = _rectTransform.anchoredPosition;
            // The panel starts hidden at _endPosition and only appears through UIShowMove.
            _rectTransform.anchoredPosition = _endPosition;
            CloseMask();
            _backBtn.onClick.AddListener(() =>
            {
                Utility.TweenTouchUIScale(_backBtn.transform, 1.1f, 0.3f, ()=>
                {
                    // The stored action runs once and CloseBackBtn then clears it, so each
                    // ShowBackBtn arms a single click.
                    if(backBtnClickEvent != null)
                    {
                        backBtnClickEvent();
                    }
                    CloseBackBtn();
                }, true);
            });

            CloseBackBtn();
        }

        void Start()
        {
            buttons = _rectTransform.GetComponentsInChildren<Button>(true);
            for (int i = 0; i < buttons.Length; i++)
            {
                // A local per iteration gives each listener its own button rather than a shared
                // loop variable.
                Button button = buttons[i];
                button.onClick.AddListener(() =>
                {
                    ClickButton(button);
                });
            }

            AgeShowButtons();
        }

        //年龄选择切换则UI控制
        public void AgeShowButtons()
        {
            GridLayoutGroup grid = _rectTransform.GetComponent<GridLayoutGroup>();
            grid.enabled = true;

            var buttonslist = new System.Collections.Generic.List<string>();

            // The list follows MainRoomData._isHighAge; for example, BabyAge 4 picks the high-age
            // list.
            if (MainRoomData._isHighAge)
            {
                buttonslist = _highAgeBtnList.ToList();
            }
            else
            {
                buttonslist = _lowAgeBtnList.ToList();
            }
            for (int i = 0; i < buttons.Length; i++)
            {
                Button button = buttons[i];
                // The button's parent is toggled rather than the button, so the whole slot leaves
                // the grid.
                button.transform.parent.gameObject.SetActive(buttonslist.Contains(button.name));
            }

            // The grid lays out the new set of active slots and is turned off at the end of the
            // frame, so later moves of individual items are not overridden by the layout.
            this.InvokeWaitForEndOfFrame(() => { grid.enabled = false; });
        }

        public void ShowBackBtn(Action clickAction)
        {
            _backBtn.gameObject.SetActive(true);
            // Replaces any earlier action; only the latest one runs.
            backBtnClickEvent = clickAction;
        }

        public void CloseBackBtn()
        {
            _backBtn.gameObject.SetActive(false);
            backBtnClickEvent = null;
        }

        public bool IsHaveButton(string btnName)
        {
            // Searches inactive buttons too and takes the first name match; the result is true
            // only when that button's own activeSelf is set, regardless of its parents.
            var btns = _rectTransform.GetComponentsInChildren<Button>(true);
            var button = Array.Find(btns, (n) => { return  n.name == btnName; });
            if (button != null && button.gameObject.activeSelf)
            {
                return true;
            }

            return false;
        }

        public void UIShowMove()
        {
            // Ignored while a show is already running, so repeated calls do not restart the 0.5
            // second tween.
            if (_isShowMoving)
            {
                return;
            }
            _isShowMoving = true;
            // Killing the running tween lets a show interrupt a half-finished close; the opposite
            // flag is cleared with it.
            _rectTransform.DOKill();
            _isCloseMoving = false;
            _rectTransform.DOAnchorPos(_startPosition, 0.5f).
            OnComplete(()=> {
                _isShowMoving = false;
                for (int i = 0; i < buttons.Length; i++)
                {
                    // Buttons become clickable again only once the panel has arrived.
                    buttons[i].enabled = true;
                }
            });
        }

        public void UICloseMove()
        {
            if (_isCloseMoving)
            {
                return;
            }
            _isCloseMoving = true;
            for (int i = 0; i < buttons.Length; i++)
            {
                // Buttons are disabled right away so taps during the slide-out do nothing.
                buttons[i].enabled = false;
            }
            _rectTransform.DOKill();
            _isShowMoving = false;
            _rectTransform.DOAnchorPos(_endPosition, 0.5f).
            OnComplete(() => _isCloseMoving = false);
        }

        public void Close()
        {
            // Stops the panel's tweens where they are without moving it to either end.
            _rectTransform.DOPause();
            _rectTransform.DOKill();
        }

        Tweener shakePositionTweener;
        public void ShakeItem(string name)
        {
            if (shakePositionTweener != null)
            {
                // Any earlier shake is completed first so two shake tweens never overlap.
                shakePositionTweener.Complete();
            }
            var trans = transform.Find(name);
            trans.DORestart();
            trans.DOKill();
            // Shakes for 2 seconds, up to 50 units along the vertical axis, with vibrato 3.
            shakePositionTweener = transform.Find(name).DOShakePosition(2, Vector3.up * 50f, 3);
        }

        public void ShakeItemFX(string name, UnityEngine.Events.UnityAction action = null)
        {
            if (shakePositionTweener != null)
            {
                shakePositionTweener.Complete();
            }
            // The child named 闪光 is visible only for the duration of the shake and is hidden again
            // before the optional action runs.
            transform.Find(name + "/闪光").gameObject.SetActive(true);
            SoundPlayer.Play("推送卷轴/384光效点亮右下角图标", "音效", true, false);
            shakePositionTweener = transform.Find(name).
                DOShakePosition(2, Vector3.up * 50f, 3).OnComplete(() =>
                {
                    transform.Find(name + "/闪光").gameObject.SetActive(false);
                    if (action != null)
                    {
                        action();
                    }
                });
        }

        IEnumerator ShakeItemPush()
        {
            // Each pass waits 15 seconds before each of three shakes, so every item is nudged once
            // per 45 seconds; a shake is skipped when the status is not none.
            while (true)
            {
                yield return new WaitForSeconds(15f);
                if (GenericEventHandler.IsCurrentStatusEqual(MainStatus.none))
                {
                    ShakeItem("故事");
                }
                yield return new WaitForSeconds(15f);
                if (GenericEventHandler.IsCurrentStatusEqual(MainStatus.none))
                {
                    ShakeItem("游戏");
                }

                yield return new WaitForSeconds(15f);
                if (GenericEventHandler.IsCurrentStatusEqual(MainStatus.none))
                {
                    ShakeItem("学习");
                }
            }
        }

        public void StartShakeItemPush()
        {
            // Stopping first keeps only one push loop running.
            StopShakeItemPush();
            StartCoroutine(ShakeItemPush());
        }

        public void StopShakeItemPush()
        {
            // Stops every coroutine started on this component, not only the push loop.
            StopAllCoroutines();
        }

        public void PlayAudioShakeUIItem(string audioName)
        {
            // Names without a case do nothing.
            switch (audioName)
            {
                case "玩游戏":
                    ShakeItem("游戏");
                    break;
                case "学唐诗":
                    ShakeItem("学习");
                    break;
                case "看动画片":
                    ShakeItem("视频");
                    break;
                case "去太空城":
                    ShakeItem("太空城");
                    break;
                case "智慧岛":
                    ShakeItem("智慧岛");
                    break;
                case "找故事":
                    ShakeItem("故事");
                    break;
            }
        }

        void ClickButton(Button button)
        {
           
            // Each scene handler is passed as the callback of PlayVoiceForDescription rather than
            // called here; the click sound plays for every button, matched or not.
            switch (button.name)
            {
                case "游戏":
                    _isClickPlayAudio = true;
                    SceneAudioManage.Instance.PlayVoiceForDescription(button.name, OnGameClick, false);
                    break;
                case "学习":
                    _isClickPlayAudio = true;
                    SceneAudioManage.Instance.PlayVoiceForDescription(button.name, OnLearningClick, false);
                    break;
                case "视频":
                    _isClickPlayAudio = true;
                    SceneAudioManage.Instance.PlayVoiceForDescription(button.name, OnVideoClick, false);
                    break;
                case "太空城":
                    _isClickPlayAudio = true;
                    SceneAudioManage.Instance.PlayVoiceForDescription(button.name, OnSpaceCityClick, false);
                    break;
                case "故事":
                    _isClickPlayAudio = true;
                    SceneAudioManage.Instance.PlayVoiceForDescription(button.name, OnStoryClick, false);
                    break;
                case "智慧岛":
                    _isClickPlayAudio = true;
                    SceneAudioManage.Instance.PlayVoiceForDescription(button.name, OnWisdomIslandClick, false);
                    break;
            }
            SoundPlayer.Play("00通用点击", "音效", true, false);
        }

        public void OnStoryClick()
        {
            _isClickPlayAudio = false;
            AssetBundlesDownloaderStory.Instance.DownloadStoryStartResources(true, () =>
            {
                // The status is checked inside the download callback, so if it has left these four
                // states by the time the download finishes, nothing is opened.
                if (!GenericEventHandler.IsCurrentStatusEqual(MainStatus.none, MainStatus.learning,MainStatus.secondaryEntry, MainStatus.wishAnimator))
                {
                    return;
                }
                Debug.Log("-------enter------" + AssetBundlesDownloaderStory.Instance.GetDownLoadProgressResidue(AssetBundlesDownloaderStory.startPrefix));

                var assetInfo = AssetBundlesDownloaderStory.GetStoryAssetStartScene(AssetBundlesDownloaderStory.startPrefix);

                Utility.Event("故事_进入故事大厅");

                AssetBundlesDownloaderStory.RemoveToAutoPlayList(assetInfo.description);

                MainRoomManage.Instance._newKiKiControl.PlayEnterNextScene("故事", () =>
                {
                    Utility.LoadLevel(assetInfo.extra, "loading");
                }, () =>
                {
                    // The bundle path is the asset name followed by its category.
                    string fullpath = AssetBundlesDownloaderStory.Instance.GetStoryFullPath(assetInfo.name + assetInfo.category);
                    MainRoomManage.Instance.SetNextSceneAssetBundle(fullpath);
                });
            },()=>
            {
                // The second callback passed to the download calls GenericEventHandler.Exit.
                GenericEventHandler.Exit(null,true);
            });
        }

        public void OnSpaceCityClick()
        {
            _isClickPlayAudio = false;
            DebugBuild.LogError("------太空城------");
        }

        public void OnLearningClick()
        {
            _isClickPlayAudio = false;
            var callback = new System.Action(() =>
            {
                MainRoomManage.Instance._newKiKiControl.PlayEnterNextScene("学习", () =>
                {
                    Utility.LoadLevel("tangshi", "loading");
                }, () =>
                {
                    string fullpath = AssetBundlesDownloader.Instance.GetFullPath("唐诗场景&1.3.9.unity3d");
                    MainRoomManage.Instance.SetNextSceneAssetBundle(fullpath);
                });
            }); 

            // The transition callback is handed to DownloadPoemSceneNew, which decides when it
            // runs.
            AssetBundlesDownloader.Instance.DownloadPoemSceneNew(callback);
        }

        public void OnVideoClick()
        {
            _isClickPlayAudio = false;
            // Video and game pass null as the second action, so no scene bundle is prepared for
            // them.
            MainRoomManage.Instance._newKiKiControl.PlayEnterNextScene("视频", () =>
            {
                Utility.LoadLevel("video", "loading");
            }, null);
        }

        public void OnGameClick()
        {
            _isClickPlayAudio = false;
            GameDownloadManager.isUIGoinOnce = true;
            Utility.Event("游戏_进入游戏大厅");
            MainRoomManage.Instance._newKiKiControl.PlayEnterNextScene("游戏", () =>
            {
                Utility.LoadLevel("游戏大厅", "loading");
            }, null);
        }


        public void OnWisdomIslandClick()
        {
           
        }

        public void ShowAddressManage(Action backAction)
        {
            DebugBuild.LogError("----------进入年龄预判----------");
            GameObject go = Instantiate(_addressManage);
            // false keeps the prefab's own RectTransform layout under the canvas; the callback
            // passed to Enter is how the caller continues afterwards.
            go.transform.SetParent(_canvas, false);
            go.GetComponent<AddressManage>().Enter(backAction);
        }

        public void ShowNewIntroduceEntry(Action backAction)
        {
            DebugBuild.LogError("----------进入开场引导----------");
            GameObject go = Instantiate(_newIntroduceEntry);
            go.transform.SetParent(_canvas, false);
            go.GetComponent<NewIntroduceEntry>().Enter(backAction);
        }

        public void SetMaskShow(Vector2 pos)
        {
            _guideMask.gameObject.SetActive(true);
            // CloseMask only hides the mask, so the next SetMaskShow slides it from wherever it
            // last stopped.
            _guideMask.DOAnchorPos(pos, 0.3f);
        }

        public void CloseMask()
        {
            _guideMask.gameObject.SetActive(false);
        }
    }
}
