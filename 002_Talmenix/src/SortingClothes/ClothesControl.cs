/*
 * Two phases share the mouse handling in Update. Folding starts when ChangeClothes gets 开始叠衣服:
 * each tap on the current piece fires its fold trigger and moves on, and after the last piece
 * QiQi's praise is given GameMain's Step3. Placing starts with OpenDrag: a press picks an unplaced
 * piece, holding moves it and releasing calls Put. When every piece is placed, the end effect
 * shows and Step7 runs. The fold lists are matched by index, and so are the three put lists.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Talmenix.Alvedex;

namespace SortingClothes
{
    /// <summary>
    /// The clothes: a tap folds each piece in turn while QiQi tells how, then each folded piece is
    /// dragged to its place in the wardrobe. A piece lands when its place's Hit reports it; elsewhere
    /// it goes back and QiQi gives the hint.
    /// </summary>
    public class ClothesControl : Singleton<ClothesControl>
    {
        [Header("要叠的衣物，按顺序叠，点一下叠好")]
        public List<Animator> _foldClothes;
        [Header("叠每件衣物时奇奇说的话")]
        public List<VoiceType> _foldVoices;

        [Header("叠好要放的衣物")]
        public List<Transform> _putClothes;
        [Header("每件衣物的位置")]
        public List<Hit> _putPlaces;
        [Header("放错时奇奇说的话")]
        public List<VoiceType> _putVoices;

        int _foldIndex = -1;   //正在叠的衣物，-1为不在叠衣服
        bool _canDrag;
        Transform _dragClothes;
        float _dragDepth;
        /// <summary>
        /// Holds the pieces already placed. Find skips them, so a placed piece can't be dragged
        /// again; OpenDrag empties the list.
        /// </summary>
        readonly List<Transform> _putEnd = new List<Transform>();

        public void ChangeClothes(ClothesType type)
        {
            switch (type)
            {
                case ClothesType.开始叠衣服:
                    _foldIndex = 0;
                    FoldTip();
                    break;
            }
        }

        void FoldTip()
        {
            // Pieces appear one at a time as their turn comes.
            _foldClothes[_foldIndex].gameObject.SetActive(true);
            QIQIControl.Instance.QIQISpeak(_foldVoices[_foldIndex]);
        }

        void Fold()
        {
            SoundControl.Instance.Play(SoundType.衣物折叠);
            _foldClothes[_foldIndex].SetTrigger("fold");
            _foldIndex++;
            if (_foldIndex < _foldClothes.Count)
            {
                FoldTip();
                return;
            }
            // The index goes back to -1 before QiQi speaks, so later taps are no longer taken as
            // folds.
            _foldIndex = -1;
            QIQIControl.Instance.QIQISpeak(VoiceType.你真棒叠的好整齐呀, GameMain.Instance.Step3);
        }

        /// <summary>
        /// 开始放衣服
        /// </summary>
        public void OpenDrag()
        {
            _putEnd.Clear();
            _canDrag = true;
        }

        Transform Touched()
        {
            RaycastHit hit;
            // A hit on a child collider still matches, since IsChildOf is true for the piece
            // itself and for everything below it.
            if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) return null;
            return hit.collider.transform;
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Transform touched = Touched();
                if (touched == null) return;
                // A fold tap wins over dragging when both could apply.
                if (_foldIndex >= 0 && touched.IsChildOf(_foldClothes[_foldIndex].transform))
                {
                    Fold();
                }
                else if (_canDrag)
                {
                    _dragClothes = _putClothes.Find(c => touched.IsChildOf(c) && !_putEnd.Contains(c));
                    if (_dragClothes != null)
                    {
                        SoundControl.Instance.Play(SoundType.点击衣服);
                        // The piece's screen-space depth is kept, so ScreenToWorldPoint moves it
                        // at the same distance from the camera.
                        _dragDepth = Camera.main.WorldToScreenPoint(_dragClothes.position).z;
                    }
                }
            }
            else if (_dragClothes != null && Input.GetMouseButton(0))
            {
                Vector3 mouse = Input.mousePosition;
                _dragClothes.position = Camera.main.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, _dragDepth));
            }
            else if (_dragClothes != null)
            {
                Put(_dragClothes);
                _dragClothes = null;
            }
        }

        void Put(Transform clothes)
        {
            int i = _putClothes.IndexOf(clothes);
            Hit place = _putPlaces[i];
            // Placement succeeds when any of the place's three flags is set. Otherwise the piece
            // slides back to its stored position over 0.5 s and stays draggable.
            if (!(place._hit1 || place._hit2 || place._hit3))
            {
                Information information = clothes.GetComponent<Information>();
                clothes.DOMove(information._position, 0.5f);
                QIQIControl.Instance.QIQISpeak(_putVoices[i]);
                return;
            }
            clothes.position = place.transform.position;
            // _hit2 selects 裤子挂到裤架上; any other flag selects the other placing sound.
            SoundControl.Instance.Play(place._hit2 ? SoundType.裤子挂到裤架上 : SoundType.袜子放入抽屉衣物放入衣柜上层);
            _putEnd.Add(clothes);
            // Completion is a count check. Duplicates can't reach _putEnd, so equal counts mean
            // every piece is placed.
            if (_putEnd.Count < _putClothes.Count) return;
            _canDrag = false;
            EffectControl.Instance.IsPlayPutEndEffect(true);
            GameMain.Instance.Step7();
        }
    }
}
