/*
 * Runs the matching game's input, rules, levels, progress and timer. A tap selects an electrode
 * and a later tap selects a partner. On release, a same-colour, opposite-polarity pair is linked
 * and removed from LevelControl's list after 0.25 s, and an empty list requests the next level;
 * any other pair is deselected through Init. _NotClick locks input during removals and while
 * interferences start. While frozen, the _currentGamestate set by InterfereCotrol turns taps into
 * ice-breaking. ShowGuide runs the opening round and then starts the 120 s countdown.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud {
    public class LinematchControl : Singleton<LinematchControl> {
        /// <summary>
        /// The interference currently in force, written by InterfereCotrol.PruduceInterfere and
        /// read on every mouse-down and mouse-up.
        /// </summary>
        public InterfereType _currentGamestate;
        [Header("时间条")]
        public Image _TimeImage;
        [Header("进度条")]
        public Image _Progressbar;
        [Header("遮罩")]
        public GameObject _BlackMask;
        [Header("小云朵")]
        public GameObject _cloudObj;
        [Header("奇奇大魔王")]
        public GameObject _qiqi_Dmw;
        [Header("闪电")]
        public GameObject _lightningEffect;
        [Header("锁头绕电")]
        public GameObject _lockWindingEffect;
        [Header("倒计时特效")]
        public GameObject _countdownEffect;
        public Slider _ProgressEffect;

        //引导
        private bool isGuide = false;
        public Transform fingerTip;


        //当前关卡
        private int Gamelevel;
        //进度条倍数
        private int ProgressNumber;
        //点击的电极
        public GameObject firstClickObj { get; set; }
        public GameObject lastClickObj { get; set; }
        //解冻
        public int _ThawNumber { get; set; }
        // Use this for initialization
        void Start() {
            _currentGamestate = InterfereType.正常;
            // Level 1 is the value UpdateLevel receives once the opening two-electrode round is
            // cleared. AddProgress ignores calls while this is still 1.
            Gamelevel = 1;
        }
        private void OnEnable() {
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS10BGM03").SetLoop(true);
        }
        private void OnDisable() {
            // The music started in OnEnable, or the countdown music that replaces it at 10 s.
            SoundManager.Main.DestorySound("GS10BGM03");
            SoundManager.Main.DestorySound("GS10BGM04");
        }
        //初始化点击
        void Init(bool isColor) {
            if (isColor) {
                SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10017");
            } else {
                // Random.Range with ints excludes the upper bound, so this picks 1 or 2.
                int i = Random.Range(1, 3);
                SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS1001" + i);
            }
            firstClickObj.transform.localScale = Vector3.one * 1.2f;
            lastClickObj.transform.localScale = Vector3.one * 1.2f;
            firstClickObj.transform.GetChild(0).gameObject.SetActive(false);
            lastClickObj.transform.GetChild(0).gameObject.SetActive(false);
            // Both selections are set here, since Init runs only on a mouse-up after a second
            // electrode was chosen.
            firstClickObj = null;
            lastClickObj = null;
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000008");
        }

        public void GameOver(Gameresult result) {
            _BlackMask.SetActive(true);
            _cloudObj.SetActive(true);
            _gameResult = result;
            switch (result) {
                case Gameresult.成功:
                    SoundManager.Main.DestorySound("GS10BGM03");
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS10BGM05").SetLoop(true);
                    // The cloud grows to full size over 0.5 s before the lightning, lock effect
                    // and animator result 1 start.
                    _cloudObj.transform.DOScale(1, 0.5f).OnComplete(() => {
                        _lightningEffect.SetActive(true);
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003011");
                        _lockWindingEffect.SetActive(true);
                        _cloudObj.GetComponentInChildren<Animator>().SetInteger("result", 1);
                    });
                    break;
                case Gameresult.失败:
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS10BGM06").SetLoop(true);
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003009");
                    _cloudObj.transform.localScale = Vector3.one;
                    _cloudObj.GetComponentInChildren<Animator>().SetInteger("result", 2);
                    _qiqi_Dmw.SetActive(true);
                    // Clearing the interference restarts hints, and the PlayTip(false) at the end
                    // of this method cancels them again.
                    Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.正常);
                    break;
                default:
                    break;
            }
            _countdownEffect.SetActive(false);
            // Stops this component's coroutines, including the countdown.
            StopAllCoroutines();
            Singleton<LevelControl>.Instance.PlayTip(false);
        }

        // Update is called once per frame
        void Update() {
            RaycastHit m_raycastHit;
            if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out m_raycastHit)) {
                // Only hits whose name contains 极 count, and nothing responds once the game is
                // lost.
                if (!m_raycastHit.transform.gameObject.name.Contains("极") || _gameResult == Gameresult.失败) {
                    return;
                }
                if (_NotClick) {
                    return;
                }
                // An accepted tap stops the hint shake. The mouse-up branch below restarts it when
                // selection is allowed.
                Singleton<LevelControl>.Instance.PlayTip(false);
                // Selection is allowed in the normal state, or during an interference only on an
                // electrode that is already thawed. The first tap fills firstClickObj and each
                // later tap overwrites lastClickObj. Tapping the same electrode twice makes a
                // same-polarity pair and ends in Init(false).
                if (_currentGamestate == InterfereType.正常 || m_raycastHit.transform.GetComponent<ElectricNatrue>()._selfFroze == FrozenState.Thaw) {
                    if (firstClickObj == null) {
                        firstClickObj = m_raycastHit.transform.gameObject;
                        firstClickObj.transform.localScale = Vector3.one * 1.35f;
                        firstClickObj.transform.GetChild(0).gameObject.SetActive(true);
                        if (isGuide) {
                            ShowGuide(1, false, firstClickObj);
                        }
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003010_1");
                    } else {
                        lastClickObj = m_raycastHit.transform.gameObject;
                        lastClickObj.transform.localScale = Vector3.one * 1.35f;
                        lastClickObj.transform.GetChild(0).gameObject.SetActive(true);
                        if (isGuide) {
                            ShowGuide(2, false);
                        }
                    }
                } else {
                    // Breaking ice takes two taps, Froze to Semifrozen and then to Thaw, and only
                    // the second one counts toward _ThawNumber.
                    if (_currentGamestate == InterfereType.冰封) {
                        Transform _icetra = m_raycastHit.transform;
                        switch (_icetra.GetComponent<ElectricNatrue>()._selfFroze) {
                            case FrozenState.Froze:
                                _icetra.GetComponent<ElectricNatrue>().ChangeFrozestate(FrozenState.Semifrozen);
                                break;
                            case FrozenState.Semifrozen:
                                _icetra.GetComponent<ElectricNatrue>().ChangeFrozestate(FrozenState.Thaw);
                                _ThawNumber++;
                                break;
                        }

                    }
                }
            }
            if (Input.GetMouseButtonUp(0)) {
                if (_NotClick) {
                    return;
                }

                // && binds tighter than ||, so outside the normal state a release is handled only
                // when the last selected electrode is thawed.
                if (_currentGamestate == InterfereType.正常 || lastClickObj != null && lastClickObj.transform.GetComponent<ElectricNatrue>()._selfFroze == FrozenState.Thaw) {
                    Singleton<LevelControl>.Instance.PlayTip(true);
                    if (lastClickObj != null) {
                        EleColorType fColor = firstClickObj.GetComponent<ElectricNatrue>()._selfColor;
                        EleColorType LColor = lastClickObj.GetComponent<ElectricNatrue>()._selfColor;
                        if (LColor == fColor) {
                            electrodeType Test1 = firstClickObj.GetComponent<ElectricNatrue>()._selfElectrode;
                            electrodeType Test2 = lastClickObj.GetComponent<ElectricNatrue>()._selfElectrode;
                            if (Test1 != Test2) {
                                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003010_2");
                                Debug.Log("相消");
                                // Input stays locked until the delayed removal below decides
                                // whether to unlock it.
                                _NotClick = true;
                                GameObjectUtility.SetLayer(firstClickObj, 21);
                                GameObjectUtility.SetLayer(lastClickObj, 21);
                                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003002");

                                Singleton<ElectricLine>.Instance.ChangePos(firstClickObj.transform.position, lastClickObj.transform.position);
                                this.InvokeWaitForSeconds(() => {
                                    Singleton<LevelControl>.Instance.ElectronicsList.Remove(firstClickObj);
                                    Singleton<LevelControl>.Instance.ElectronicsList.Remove(lastClickObj);
                                    Destroy(firstClickObj);
                                    Destroy(lastClickObj);
                                    // 3, 8, 10 and 16 are each one below a count at which
                                    // AddProgress starts an interference (4, 9, 11, 17). At those
                                    // values input stays locked until PruduceInterfere clears
                                    // _NotClick, which it does for 冰封 after 0.3 s and for 正常.
                                    switch (ProgressNumber) {
                                        case 8:
                                        case 10:
                                        case 3:
                                        case 16:
                                            _NotClick = true;
                                            break;
                                        default:
                                            _NotClick = false;
                                            break;
                                    }
                                    if (Singleton<LevelControl>.Instance.ElectronicsList.Count <= 0) {
                                        // Gamelevel has not been incremented yet here. The voice
                                        // therefore plays when levels 1 and 2 are cleared
                                        // (Gamelevel 2 and 3), but not for the opening round or
                                        // level 3.
                                        if (Gamelevel > 1 && Gamelevel < 4) {
                                            SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10013");
                                        }

                                        this.InvokeWaitForSeconds(() => {
                                            // Post-increment passes the current value. Clearing
                                            // the opening round calls UpdateLevel(1) and leaves
                                            // Gamelevel at 2, and clearing level 3 calls
                                            // UpdateLevel(4), which reports success. The delay is
                                            // the voice clip's length even when the clip did not
                                            // play.
                                            Singleton<LevelControl>.Instance.UpdateLevel(Gamelevel++);
                                            Debug.LogError(Gamelevel);
                                        }, SoundManager.Main.GetSoundLength("GS10013"));
                                    }
                                }, 0.25f);
                                return;
                            }
                        } else {
                            Init(true);
                            return;
                        }
                        // A same-colour, same-polarity pair reaches Init(false). A colour mismatch
                        // went to Init(true) above, and each plays a different voice line.
                        Init(false);
                    }
                } else if (_currentGamestate == InterfereType.冰封 && _ThawNumber >= 5) {

                    // After five thaws with more than five frozen, the rest thaw at once; for
                    // example, 14 frozen ends the freeze at the fifth thaw. With five or fewer
                    // frozen, the freeze ends only when the thaw count equals the frozen count.
                    if (Singleton<LevelControl>.Instance._Frozenelectron > 5) {
                        Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.正常);
                        Singleton<LevelControl>.Instance.FrozenInterfere(false);
                    } else if (Singleton<LevelControl>.Instance._Frozenelectron == _ThawNumber) {
                        Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.正常);
                    }
                }
            }
        }

        /// <summary>
        /// 指引
        /// </summary>
        public void ShowGuide(int section, bool tounch, GameObject clickObj = null) {
            // The finger is visible when tounch is true, as in FirstGame's call to section 1.
            fingerTip.gameObject.SetActive(tounch);
            switch (section) {
                case 1:
                    isGuide = true;
                    fingerTip.position = Singleton<LevelControl>.Instance.ElectronicsList[0].transform.position;
                    SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10014");
                    if (!tounch) {
                        SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10015");
                        if (clickObj != null) {
                            // After the first tutorial tap, the finger moves to the other
                            // electrode: a name containing 1 points to list entry 1, otherwise to
                            // entry 0, matching the order in which FirstGame added them.
                            if (clickObj.name.Contains("1")) {
                                fingerTip.position = Singleton<LevelControl>.Instance.ElectronicsList[1].transform.position;
                            } else {
                                fingerTip.position = Singleton<LevelControl>.Instance.ElectronicsList[0].transform.position;
                            }
                        }
                        fingerTip.gameObject.SetActive(true);
                    }
                    break;
                case 2:
                    if (!tounch) {
                        isGuide = false;
                        SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10016");
                        // The second tutorial tap ends the guide and starts the 120 s countdown.
                        StartCoroutine(calculatingTime());
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 进度条增加
        /// </summary>
        public void AddProgress() {
            if (Gamelevel == 1) {
                return;
            }
            ProgressNumber++;
            // 21 equals the pairs created over levels 1 to 3, seven in each.
            _Progressbar.fillAmount = ProgressNumber / 21f;
            _ProgressEffect.value = _Progressbar.fillAmount;


            // Reaching these counts starts an interference, and two of the four are freezes.
            switch (ProgressNumber) {
                case 4:
                    Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.冰封);
                    break;
                case 9:
                    Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.位置重排);
                    break;
                case 11:
                    Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.视线干扰);
                    break;
                case 17:
                    Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.冰封);
                    break;
            }
        }
        /// <summary>
        /// Blocks both mouse-down and mouse-up handling. The match code here sets it, and
        /// InterfereCotrol clears it.
        /// </summary>
        public bool _NotClick { get; set; }
        /// <summary>
        /// 游戏结果
        /// </summary>
        public Gameresult _gameResult { get; set; }
        public bool _isLock { get; set; }

        /// <summary>
        /// Seconds left, counted down once per second and shown as a fraction of 120.
        /// </summary>
        private int currentTime = 120;
        IEnumerator calculatingTime() {
            while (currentTime > 0) {
                yield return new WaitForSeconds(1);
                currentTime--;
                _TimeImage.fillAmount = currentTime / 120f;
                // At 10 s the loop music is swapped for the countdown track, which OnDisable also
                // stops.
                if (currentTime == 10) {
                    SoundManager.Main.DestorySound("GS10BGM03");
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS10BGM04").SetLoop(true);
                    _countdownEffect.SetActive(true);
                }
            }
            // The loop exits only at zero, so running out of time is a loss, and GameOver stops
            // this component's coroutines.
            if (currentTime == 0) {
                GameOver(Gameresult.失败);
                SoundManager.Main.DestorySound("GS10BGM04");
            }
        }
    }
}
