/*
 * Runs one puzzle round as a shared singleton. Two seconds after Start, it sends every piece into
 * the UI tray, keeping every third piece visible and queuing the rest hidden. Each match a piece
 * reports removes that piece from the visible list and brings the next queued piece into the freed
 * slot. At twelve matches the tray slides and the appearance picker opens. SelectAppearance then
 * calls ShowDMWappearance, which leads to EndGame. The class also owns the repeating shake hint,
 * the _errorCount that pieces share, and the _canDrag flag that gates the picker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{

    public class PuzzleControl : Singleton<PuzzleControl>
    {


        [Header("拼图的碎片")]
        public List<GameObject> piecesList = new List<GameObject>();
        [Header("碎片UI栏位置")]
        public List<Transform> pieceUIPos = new List<Transform>();
        [Header("UI底框")]
        public Image pieceUIfram;
        [Header("形象选择")]
        public GameObject AppearanceUI;
        [Header("大魔王形象正确位置")]
        public Transform DMWtranfrom;
        [Header("大魔王")]
        public GameObject _DMWmodel;
        [Header("遮罩")]
        public GameObject BlackMask;

        public GameObject puzzleEffect;
        public GameObject stickerEffect;
        public GameObject roleEffect;

        private Animator _dmwAniamtor;

        private List<Transform> piecesUIList = new List<Transform>();
        public List<Transform> piecesShowUIList = new List<Transform>();
        private List<Transform> matchPieceList = new List<Transform>();

        public bool _canDrag { get; set; }

        public int _errorCount { get; set; }

        private ScreenType _currentScreenType;


        private int rangeNum;

        private void Awake()
        {
            // Layout runs in Awake, so the tray is in place before the delayed piece placement
            // begins.
            SetScreenType();
            SetUIpiecePos();
        }

        private void Start()
        {
            this.InvokeWaitForSeconds(2, () =>
            {
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1002001");
                StartCoroutine(SetPiecesPos());
            });
            _canDrag = true;
            _dmwAniamtor = _DMWmodel.GetComponent<Animator>();
        }

        private void OnEnable()
        {
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS10BGM01").SetLoop(true);
        }

        private void OnDisable()
        {
            SoundManager.Main.DestorySound("GS10BGM01");
        }

        private void SetScreenType()
        {
            Debug.Log(Screen.width);
            Debug.Log(Screen.height);
            // Aspect ratio picks the type. A 1920x1080 screen gives 1.778 and is within 0.2 of
            // 16:9. A 2:1 screen gives 2.0, which is 0.222 away from 16:9, so it falls to the
            // second test. Anything else counts as 4:3.
            if (Mathf.Abs(Screen.width * 1.0f / Screen.height - 1.7777778f) < 0.2f)
            {
                _currentScreenType= ScreenType.Screen16X9;
            }
            else if (Mathf.Abs(Screen.width * 1.0f / Screen.height - 2) < 0.1f)
            {
                _currentScreenType = ScreenType.Screen2X1;
            }
            else
            {
                _currentScreenType = ScreenType.Screen4X3;
            }
        }

        private void SetUIpiecePos()
        {
            float PosX=0;

            Debug.Log(Screen.width * 1.0f / Screen.height * 1.0f - 1.3333334f);
            // The tray parent shifts by -2.8 per unit of aspect above 4:3. For 16:9 that is (1.778
            // - 1.333) * -2.8 ≈ -1.24; on a 4:3 screen it stays at 0.
            PosX = (Screen.width * 1.0f / Screen.height * 1.0f - 1.3333334f) * -2.8f;
            pieceUIPos[0].transform.parent.localPosition = new Vector3(PosX, 0, 0);
        }

        IEnumerator SetPiecesPos()
        {
            int posItem = -1;

            for (int i = 0; i < piecesList.Count; i++)
            {
                yield return new WaitForSeconds(0.05f);
                // Example with 12 pieces: indices 0, 3, 6 and 9 stay visible in slots 0 to 3, and
                // each other piece shares its group's slot but hides. pieceUIPos therefore needs
                // at least a third of the pieces, rounded up.
                if (i % 3 == 0)
                {
                    posItem++;
                    piecesList[i].GetComponent<DragShadowPiece>().MoveToUI(pieceUIPos[posItem], false);
                    piecesShowUIList.Add(piecesList[i].transform);
                }
                else
                {
                    piecesUIList.Add(piecesList[i].transform);
                    piecesList[i].GetComponent<DragShadowPiece>().MoveToUI(pieceUIPos[posItem], true);
                }
            }

            yield return new WaitForSeconds(1);
            SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10010");
            TipPlaganme(true);
        }

        /// <summary>
        /// 提示玩家抖动拼图
        /// </summary>
        public void TipPlaganme(bool isTip)
        {
            if (isTip)
            {
                // Calls ShakePiece every 5 seconds after a 5-second delay; pieces turn this off on
                // press and back on at release.
                InvokeRepeating("ShakePiece", 5, 5);
            }
            else
            {
                // CancelInvoke with no name stops every pending Invoke on this component.
                CancelInvoke();
            }
        }

        private void ShakePiece()
        {
            if (piecesShowUIList.Count == 0)
                return;
            // The int overload of Random.Range excludes its upper bound, so the index is always
            // within the list.
            rangeNum = Random.Range(0, piecesShowUIList.Count);
            piecesShowUIList[rangeNum].GetComponent<DragShadowPiece>().TipShackPlay();
            
        }


        private void HidePieces()
        {
            for (int i=0;i<piecesUIList.Count;i++)
            {
                piecesUIList[i].gameObject.SetActive(false);
            }
        }

        public void UpdateShowPiece(Transform _showTra,Transform matchObj)
        {
            // A matched piece leaves the visible list, so it is no longer a shake target.
            piecesShowUIList.Remove(matchObj);
            matchPieceList.Add(matchObj);

            // Completion is fixed at 12 matches, whatever the length of piecesList.
            if (matchPieceList.Count == 12)
            {
                TipPlaganme(false);
                Debug.Log("拼图完成");
                this.InvokeWaitForSeconds(1, () =>
                {
                    Destroy(Instantiate(puzzleEffect), 2);
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1002003");
                });
                // The tray slides to x 120 and back to -120 before the picker appears.
                pieceUIfram.rectTransform.DOAnchorPosX(120, 0.3f).OnComplete(() => { pieceUIfram.rectTransform.DOAnchorPosX(-120, 0.3f).OnComplete(() =>
                {
                    AppearanceUI.SetActive(true);
                }); });
            }

            if (piecesUIList.Count <= 0)
                return;

            // Queued pieces come out in order, and each appears in the slot the matched piece came
            // from, which is passed as _showTra.
            Transform currentPieceTra = piecesUIList[0];
            currentPieceTra.GetComponent<DragShadowPiece>().ResetPosition(_showTra);
            piecesUIList.Remove(currentPieceTra);
            piecesShowUIList.Add(currentPieceTra);
            
        }


        public void ShowDMWappearance()
        {
            DMWtranfrom.gameObject.SetActive(true);

            DMWtranfrom.transform.DOScale(Vector3.one * 3.46f, 0.8f).OnComplete(() => {
                Destroy(Instantiate(stickerEffect), 8);
                this.InvokeWaitForSeconds(2.5f, () =>
                {
                    EndGame();
                });

            });
            pieceUIfram.rectTransform.DOAnchorPosX(120, 0.3f);
            // With _canDrag false, SelectAppearance ignores presses and drags.
            _canDrag = false;
        }

        private void EndGame()
        {
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1004002");
            _DMWmodel.SetActive(true);
            Debug.Log("退出UI");
            DMWtranfrom.gameObject.SetActive(false);
            // Waits for the length of the named animation clip before the final log.
            this.InvokeWaitForSeconds(_dmwAniamtor.GetAnimationLenghtByName("大魔王_拼图_挑衅"), () => {
                Debug.LogError("回故事");
            });

        }
    }
}
