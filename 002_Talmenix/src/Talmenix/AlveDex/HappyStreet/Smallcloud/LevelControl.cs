/*
 * Builds and places the electrodes for each level and drives the idle hints. Start spawns a
 * two-electrode opening round and starts the guide. UpdateLevel then fills ElectronicsList with
 * colour pairs from six prefabs and tweens them, in list order, onto the ElectronicsPoint slots.
 * LinematchControl removes matched pairs from this list, and freezing, reshuffling and hinting all
 * walk it by index. PlayTip's repeating timer shakes one matching pair until a tap or an
 * interference cancels it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
namespace Talmenix.Alvedex.HappyStreet.Smallcloud {

    /// <summary>
    /// 关卡等级控制
    /// </summary>
    public class LevelControl : Singleton<LevelControl> {
        public GameObject _bluePositiveEle;
        public GameObject _blueNegativeEle;
        public GameObject _redPositiveEle;
        public GameObject _redNegativeEle;
        public GameObject _yellowPositiveEle;
        public GameObject _yellowNegativeEle;

        public Texture IceThawImage;
        public Texture IceblockImage;

        /// <summary>
        /// Entry i of ElectronicsList moves to ElectronicsPoint[i], and on reshuffle to
        /// ResetposPoint[i], so neither array may be shorter than the list. Each level creates 14
        /// electrodes.
        /// </summary>
        public Transform[] ElectronicsPoint = new Transform[16];
        public Transform[] ResetposPoint = new Transform[16];

        [HideInInspector]
        public List<GameObject> ElectronicsList = new List<GameObject>();
        private Vector3 _producePos;

        //冰冻的电子数量
        public int _Frozenelectron { get; set; }

        /// <summary>
        /// Counts hints shown since the last PlayTip(true). The fourth one restarts the cycle.
        /// </summary>
        private int tipnum;
        // Use this for initialization
        void Start() {
            //初始化位置
            _producePos = GameObject.Find("电子原始位置").transform.position;
            FirstGame();
        }
        //每一关
        public void UpdateLevel(int _level) {
            // UpdateLevel(4) arrives once level 3 is cleared. It reports success after 0.8 s and
            // spawns nothing.
            if (_level > 3) {
                this.InvokeWaitForSeconds(() => {
                    Singleton<LinematchControl>.Instance.GameOver(Gameresult.成功);
                }, 0.8f);
                return;
            }
            ElectronicsList.Clear();
            switch (_level) {
                // Every level creates 7 pairs, or 14 electrodes: 7 blue; 3 blue plus 4 yellow; or
                // 2 yellow, 2 blue and 3 red.
                case 1:
                    CreateElectronics(7, EleColorType.blue);
                    break;
                case 2:
                    SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10017");
                    CreateElectronics(3, EleColorType.blue);
                    CreateElectronics(4, EleColorType.yellow);
                    break;
                case 3:
                    CreateElectronics(2, EleColorType.yellow);
                    CreateElectronics(2, EleColorType.blue);
                    CreateElectronics(3, EleColorType.red);
                    break;
                default:
                    break;
            }
            StartCoroutine(SetElectronics());
            PlayTip(true);
        }
        //首次游戏从上往下放
        public void FirstGame() {
            // The opening round uses fixed slots 6 and 11. Both names contain 极, which
            // LinematchControl requires of a tapped object, and ShowGuide checks for the 1 to
            // point the finger at the other electrode.
            GameObject _blueEle1 = Instantiate(_bluePositiveEle, ElectronicsPoint[6].position, Quaternion.identity);
            GameObject _blueEle2 = Instantiate(_blueNegativeEle, ElectronicsPoint[11].position, Quaternion.identity);
            _blueEle1.name = "电极1";
            _blueEle2.name = "电极2";
            _blueEle1.transform.SetParent(transform);
            _blueEle2.transform.SetParent(transform);
            ElectronicsList.Add(_blueEle1);
            ElectronicsList.Add(_blueEle2);
            Singleton<LinematchControl>.Instance.ShowGuide(1, true);
        }

        //产生电子
        private void CreateElectronics(int number, EleColorType _color) {
            GameObject ele = null;
            // Makes number*2 electrodes at the spawn point: the first number of them get one
            // polarity and the rest the other. For example, number 3 with blue appends three
            // positives, then three negatives; red and yellow start with negatives.
            for (int i = 0; i < number * 2; i++) {
                switch (_color) {
                    case EleColorType.blue:
                        if (i < number) {
                            ele = Instantiate(_bluePositiveEle, _producePos, Quaternion.identity);
                        } else {
                            ele = Instantiate(_blueNegativeEle, _producePos, Quaternion.identity);
                        }
                        break;
                    case EleColorType.red:
                        if (i < number) {
                            ele = Instantiate(_redNegativeEle, _producePos, Quaternion.identity);
                        } else {
                            ele = Instantiate(_redPositiveEle, _producePos, Quaternion.identity);
                        }
                        break;
                    case EleColorType.yellow:
                        if (i < number) {
                            ele = Instantiate(_yellowNegativeEle, _producePos, Quaternion.identity);
                        } else {
                            ele = Instantiate(_yellowPositiveEle, _producePos, Quaternion.identity);
                        }
                        break;
                }
                ElectronicsList.Add(ele);
            }
        }

        //设置电子位置
        private IEnumerator SetElectronics() {
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003001");
            for (int i = 0; i < ElectronicsList.Count; i++) {
                // Electrodes start moving 0.03 s apart and each one takes 1 s to reach its slot.
                yield return new WaitForSeconds(0.03f);
                ElectronicsList[i].transform.DOMove(ElectronicsPoint[i].position, 1);
                ElectronicsList[i].transform.parent = transform;
            }
        }

        public void ResetPoints() {
            for (int i = 0; i < ElectronicsList.Count; i++) {
                ElectronicsList[i].transform.DOMove(ResetposPoint[i].position, 2);
            }
            // The 2.5 s wait outlasts the 2 s tweens before the state returns to normal.
            this.InvokeWaitForSeconds(() => {
                Singleton<InterfereCotrol>.Instance.PruduceInterfere(InterfereType.正常);
            }, 2.5f);
        }
        public void FrozenInterfere(bool isFrozen) {
            if (isFrozen) {
                // Stores the frozen count, which LinematchControl compares with its thaw count.
                // Setting _selfFroze directly skips ChangeFrozestate's effects and sounds.
                _Frozenelectron = ElectronicsList.Count;
                for (int i = 0; i < ElectronicsList.Count; i++) {
                    ElectronicsList[i].transform.GetComponent<ElectricNatrue>()._selfFroze = FrozenState.Froze;
                    ElectronicsList[i].transform.GetChild(1).gameObject.SetActive(true);
                    ElectronicsList[i].transform.GetChild(1).GetComponent<MeshRenderer>().material.mainTexture = IceblockImage;
                }
            } else {
                for (int i = 0; i < ElectronicsList.Count; i++) {
                    ElectronicsList[i].transform.GetComponent<ElectricNatrue>().ChangeFrozestate(FrozenState.Thaw);
                }
            }
        }
        private ElectricNatrue firstEle;
        private ElectricNatrue otherEle;
        public void PlayTip(bool Istip, bool isRepeating = false) {
            if (Istip) {
                tipnum = 0;
                // Hints begin after 5 s without a tap and repeat every second until CancelInvoke
                // in the false branch.
                InvokeRepeating("ShowEleTip", 5, 1);
            } else {
                CancelInvoke();
                if (firstEle != null && otherEle != null) {
                    firstEle.transform.DOKill();
                    otherEle.transform.DOKill();
                    // 1.2 is the resting scale, the same one Init restores after a selection at
                    // 1.35.
                    firstEle.transform.localScale = Vector3.one * 1.2f;
                    otherEle.transform.localScale = Vector3.one * 1.2f;
                }
                if (isRepeating) {
                    PlayTip(true);
                }
            }
        }
        private void ShowEleTip() {
            // Hints always use the first listed electrode and the first later one with the same
            // colour and opposite polarity. If none matches, nothing happens on this tick.
            firstEle = ElectronicsList[0].GetComponent<ElectricNatrue>();
            for (int i = 1; i < ElectronicsList.Count; i++)     {
                otherEle = ElectronicsList[i].GetComponent<ElectricNatrue>();
                if (otherEle._selfColor == firstEle._selfColor && otherEle._selfElectrode != firstEle._selfElectrode) {
                    if (Singleton<LinematchControl>.Instance._gameResult == Gameresult.失败) {
                        return;
                    }
                    firstEle.transform.DOShakeScale(0.5f, 0.4f, 6, 30,true);
                    otherEle.transform.DOShakeScale(0.5f, 0.4f, 6, 30, true);
                    tipnum++;
                    // The fourth hint plays no sound and restarts the cycle, so the next hint
                    // comes 5 s later with the count reset.
                    if (tipnum == 4) {
                        PlayTip(false, true);
                    }
                    else
                    {
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000007_1");
                    }
                    break;



                }
            }
        }
    }
}
