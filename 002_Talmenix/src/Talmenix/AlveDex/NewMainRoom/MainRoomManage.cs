/*
 * Drives the main room's entry sequence and its scene state. Awake resets DataPrefs.mainStatus to
 * none and hides Kiki. Start shows Kiki and, on the first Start of the process, applies the
 * inspector test flags and picks an intro path, while later Starts only play the return animation.
 * Every path ends in EnterNomalState, which hands control to NewContentGuide and then sets the
 * idle state. EnterSceneState and ExitSceneState write DataPrefs.mainStatus first, then slide the
 * UI panel and toggle Kiki's AI to match, mirroring the status into _nowStatus.
 */
using Talmenix.Alvedex.NewMainRoom;
using UnityEngine;
using UnityEngine.Networking;
using System.Linq;
using Talmenix.Framework.Extension;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class MainRoomManage : Singleton<MainRoomManage>
    {
        public NewKiKiControl _newKiKiControl;
        [SerializeField]
        MainRoomPetControl _mainRoomPetControl;
        [SerializeField]
        EnterObjectManage _enterObjectManage;
        [SerializeField]
        KikiAIControllerNew _kikiAIControllerNew;
        public ClockControl _clockControl;

        [Header("勾选则默认通过旧版引导")]
        public bool _isHasIntroduceTest;
        [Header("勾选则设置为高龄")]
        public bool _isHighAgeTest;
        [Header("勾选则清空引导数据")]
        public bool _isClearIntroduce;
        [Header("勾选则跳过引导")]
        public bool _isSkipIntroduce;

        [Header("当前场景状态")]
        public MainStatus _nowStatus;
        public GameObject GetNowPet
        {
            get { return _mainRoomPetControl._nowPetObj; }
        }

        /// <summary>
        /// Static, so it keeps its value across reloads of this scene; Start clears it, so only the
        /// first Start reaches the intro branches.
        /// </summary>
        static bool _isFirst = true;
        void Awake()
        {
            DataPrefs.mainStatus = MainStatus.none;
            _nowStatus = DataPrefs.mainStatus;
            _newKiKiControl.gameObject.SetActive(false);
        }
        void Start()
        {
            _newKiKiControl.gameObject.SetActive(true);

            if (!_isFirst)
            {
                BackToMainRoom();
                return;
            }

            _isFirst = false;
            if (_isHasIntroduceTest)
            {
                IntroduceEntry.hasIntroduce = true;
            }
            if (_isHighAgeTest)
            {
                // The inspector age flag overwrites BabyAge on first entry only when checked;
                // with it unchecked the stored age is kept.
                BabyInfoController.BabyAge = 4;
            }
            // Clear runs before skip, so with both boxes checked the intro ends up marked done.
            if (_isClearIntroduce)
            {
                MainRoomData._hasNewIntroduce = false;
            }
            if (_isSkipIntroduce)
            {
                MainRoomData._hasNewIntroduce = true;
            }
            if (MainRoomData._hasNewIntroduce)
            {
                EnterSceneState(MainStatus.welcome);
                _newKiKiControl.PlayStartEnterScene(EnterNomalState);
            }
            else
            {
                // An age of 0 counts as having no age data: with no old intro and BabyAge 0, the
                // flow goes through the age picker below before the intro entry.
                if (IntroduceEntry.hasIntroduce || BabyInfoController.BabyAge != 0)
                {
                    _newKiKiControl.PlayLeftEnterScene("你来啦，快来看看我的新屋子", ()=>{
                        MainUIManage.Instance.ShowNewIntroduceEntry(EnterNomalState);
                    });
                }
                else
                {
                    _newKiKiControl.PlayLeftEnterScene("欢迎来到我的家！我叫奇奇！从今天起，我们就是好朋友啦！我今年4岁，你呢？", () =>
                   {
                        DebugBuild.LogError("----------是否有年龄数据----------" + BabyInfoController.Birthyear);

                        // This callback runs after the age picker closes, so the refresh calls
                        // inside it use the newly chosen age.
                        MainUIManage.Instance.ShowAddressManage(() =>
                        {
                            // 幼生兔性状修改
                            // 年龄选择切换则幼生兔跟随年龄控制
                            _enterObjectManage.AgeShowEnterObject();
                            // 桌面UI切换
                            MainUIManage.Instance.AgeShowButtons();
                            MainUIManage.Instance.ShowNewIntroduceEntry(EnterNomalState);
                        });
                    });
                }
            }
        }

        public void EnterNomalState()
        {
            // The panel is shown and the AI started only when the content guide calls back,
            // through EnterSceneState with none.
            NewContentGuide.Instance.Enter(() =>
            {
                DebugBuild.LogError("----------开场后进入主场景待机状态----------");
                EnterSceneState(MainStatus.none);
                _newKiKiControl.BackNomalState();
            });
        }
        //进入主场景
        public void BackToMainRoom()
        {
            _newKiKiControl.PlayBackScene(EnterNomalState);
        }

        public void SetNextSceneAssetBundle(string path)
        {
            // The bundle is stored under SceneAssetBundle only when the callback gets a non-null
            // bundle; otherwise any earlier entry stays.
            Utility.CreateAssetBundleFromFile(path, (assetBundle) =>
            {
                if (assetBundle != null)
                {
                    DebugBuild.LogWarning("是否存在Assetbundle:" + path);
                    MemoryPrefs.SetObject("SceneAssetBundle", assetBundle);
                }
            });
        }

        public void EnterSceneState(MainStatus state)
        {
            // The status is written before the check so IsCurrentStatusEqual sees the new value;
            // none shows the panel and starts the AI, and any other status hides it and stops the
            // AI.
            DataPrefs.mainStatus = state;
            if (IsCurrentStatusEqual(MainStatus.none))
            {
                MainUIManage.Instance.UIShowMove();
                _kikiAIControllerNew.EnterAIControl();
            }
            else
            {
                MainUIManage.Instance.UICloseMove();
                _kikiAIControllerNew.ExitAIControl();
            }
            _nowStatus = DataPrefs.mainStatus;
            _newKiKiControl.BackNomalState();
        }

        public void ExitSceneState()
        {
            // Returns early when already idle, so the panel show and AI start are not repeated.
            if (IsCurrentStatusEqual(MainStatus.none))
            {
                return;
            }
            DataPrefs.mainStatus = MainStatus.none;
            MainUIManage.Instance.UIShowMove();
            _nowStatus = DataPrefs.mainStatus;
            _newKiKiControl.BackNomalState();

            _kikiAIControllerNew.EnterAIControl();
        }

        public static bool IsCurrentStatusEqual(params MainStatus[] mainStatus)
        {
            // True when the current status equals any argument; with no arguments Any returns
            // false.
            return mainStatus.Any((status) =>
            {
                return DataPrefs.mainStatus == status;
            });
        }
    }
}
