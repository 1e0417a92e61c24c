/*
 * Drag-and-drop picker that puts accessories into the pot. Pressing on an icon instantiates the
 * AccessoriesList prefab whose name equals the icon object's name, highlights the icon's parent
 * image and places the copy under the pointer through foodcamera. Dragging moves it along.
 * Releasing keeps it in the pot when its first child lies within 0.15 units of TargetPos, and
 * destroys it otherwise. isDrag doubles as a lock: it blocks new picks from Start until the
 * automatic scroll finishes, and again while a drag is in progress. Accepted drops are counted:
 * the second shows MakegingerteaControl's confirm button, and the sixth presses it automatically.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    /// <summary>
    /// 辅料选择
    /// </summary>
    public class SelectAccessories : Singleton<SelectAccessories>, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// 可添加辅料
        /// </summary>
        [Header("可添加辅料")]
        public GameObject[] AccessoriesList=new GameObject[6];
        /// <summary>
        /// 已添加的辅料
        /// </summary>
        [HideInInspector]
        public List<GameObject> _Addaccessories = new List<GameObject>();

        /// <summary>
        /// Page the icon list by +1 or -1 over 0.4 s, with a click sound.
        /// </summary>
        public Button UpButton;
        public Button DownButton;
        /// <summary>
        /// Converts pointer screen positions into world positions for the spawned item.
        /// </summary>
        public Camera foodcamera;

        /// <summary>
        /// 选择的物品
        /// </summary>
        private GameObject _SelectObject;
        /// <summary>
        /// 选择辅料 父类的图片
        /// </summary>
        private Image _SelectParentImg;
        /// <summary>
        /// 锅的中心点
        /// </summary>
        [Header("锅的中心点")]
        public Transform TargetPos;
        /// <summary>
        /// 选择前的图标底图
        /// </summary>
        [Header("选择前图标底图")]
        public Sprite selectbeforImage;
        /// <summary>
        /// 选中的图标底图
        /// </summary>
        [Header("选中时图标底图")]
        public Sprite selectafterImage;

        /// <summary>
        /// While true, OnPointerDown ignores presses. Start and OnDrag set it; the AutomaticScroll
        /// callback and OnPointerUp clear it.
        /// </summary>
        private bool isDrag;
        private AccessoriesPagemove pm;

        /// <summary>
        /// Counts accepted drops only; the extra copies made by ChangeMore are not counted.
        /// </summary>
        private int Addnum;

        #region
        private void Start()
        {
            // The page mover must sit under this object's second child.
            pm = transform.GetChild(1).GetComponentInChildren<AccessoriesPagemove>();
            UpButton.onClick.AddListener(() =>
            {
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000001");
                pm.ScrollPage(+1, 0.4f);
            });
            DownButton.onClick.AddListener(() =>
            {
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000001");
                pm.ScrollPage(-1, 0.4f);
            });
            // Picking stays locked until AutomaticScroll's callback runs.
            isDrag = true;
        }
        #endregion
        #region//操作
        /// <summary>
        /// 自动滚动辅料选择页面
        /// </summary>
        public void AutomaticScroll()
        {
            SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10001");
            pm.enableScolle(1, () =>
            {
                // The first moment the player can pick an accessory.
                isDrag = false;
            }
            );
        }
        /// <summary>
        /// 移动UI
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="_backaction"></param>
        public void MoveUI(float posX, UnityAction _backaction)
        {
            // Tweens the anchored x over 0.5 s; a null callback is simply skipped.
            transform.GetComponent<RectTransform>().DOAnchorPosX(posX, 0.5f).OnComplete(() =>
            {
                if (_backaction != null)
                    _backaction();
            });
        }
        #endregion
        #region//绑定键
        public void OnPointerDown(PointerEventData eventData)
        {
            if (isDrag)
            {
                return;
            }
            // The object hit by the raycast is the icon; its name selects the prefab, and null
            // comes back when no entry matches.
            _SelectObject = CreateMoveItem(eventData.pointerCurrentRaycast.gameObject,eventData.position);
            if(_SelectObject == null)
            {
                return;
            }
            // Highlights the icon's parent and remembers it so that pointer-up can restore it.
            ShowClickstate(true,eventData.pointerCurrentRaycast.gameObject); 
            // The item is placed 3 world units below the pointer's world point; OnDrag uses the
            // same offset.
            _SelectObject.transform.position = new Vector3(foodcamera.ScreenToWorldPoint(eventData.position).x, foodcamera.ScreenToWorldPoint(eventData.position).y-3f, foodcamera.ScreenToWorldPoint(eventData.position).z);
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000002");
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Nothing was picked, so there is nothing to drop.
            if (_SelectObject == null)
            {
                return;
            }
            isDrag = false;
            ShowClickstate(false);          
            Debug.Log(Vector3.Distance(_SelectObject.transform.GetChild(0).position,TargetPos.position));
            // The prefab's first child is the probe. Example: a distance of 0.1 is accepted, while
            // 0.2 sends the item to the else branch and destroys it.
            if (Vector3.Distance(_SelectObject.transform.GetChild(0).position, TargetPos.position)< 0.15f)
            {
                Addnum++;
                _SelectObject.transform.localScale = Vector3.one;
                _SelectObject.transform.SetParent(TargetPos);
                _Addaccessories.Add(_SelectObject);
                // Exactly the second drop shows the button, and drops six onward confirm
                // automatically; the third to fifth drops add nothing extra.
                if (Addnum== 2)
                {
                    Singleton<MakegingerteaControl>.Instance.SureButton();
                }
                else if (Addnum>=6)
                {
                    Singleton<MakegingerteaControl>.Instance.ClickSurebtn();
                }
                // Once in the pot, the item leaves the UI layer and gets physics (collider on,
                // non-kinematic body), so it behaves as a real object.
                _SelectObject.SetLayer(0);
                _SelectObject.GetComponentInChildren<MeshCollider>().enabled = true;
                _SelectObject.GetComponentInChildren<Rigidbody>().isKinematic = false;

                // Names containing "红茶" hide children 0 and 2; child 0 has already served as the
                // distance probe.
                if (_SelectObject.name.Contains("红茶"))
                {
                    _SelectObject.transform.GetChild(0).gameObject.SetActive(false);
                    _SelectObject.transform.GetChild(2).gameObject.SetActive(false);
                }
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001007_1");
                // ChangeMore reads _SelectObject and clears it itself, so it must come last.
                ChangeMore();
            }
            else
            {
                Destroy(_SelectObject);
                _SelectObject = null;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_SelectObject != null)
            {
                isDrag = true;
                _SelectObject.transform.position = new Vector3(foodcamera.ScreenToWorldPoint(eventData.position).x, foodcamera.ScreenToWorldPoint(eventData.position).y-3f, foodcamera.ScreenToWorldPoint(eventData.position).z);
            }

        }

        /// <summary>
        /// 生成物品
        /// </summary>
        private void ChangeMore()
        {
            // The names carry the "(Clone)" suffix that Instantiate adds. Four accessories get 3
            // extra copies, made from the already configured item (layer 0, physics on). The x
            // offsets are -0.02, -0.04 and -0.06. The integer Random.Range(-1, 1) returns -1 or 0,
            // so each copy's y rises by 0.01 or stays the same, and its z rises by 0.02 or stays
            // the same. The copies are also recorded in _Addaccessories.
            switch (_SelectObject.name)
            {
                case "枸杞(Clone)":
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject _createItem = GameObject.Instantiate(_SelectObject, new Vector3(_SelectObject.transform.position.x - 0.02f * (i + 1), _SelectObject.transform.position.y - 0.01f * UnityEngine.Random.Range(-1, 1), _SelectObject.transform.position.z - 0.02f * UnityEngine.Random.Range(-1, 1)), Quaternion.identity);
                        _createItem.transform.SetParent(TargetPos);
                        _Addaccessories.Add(_createItem);
                    }
                    break;
                case "红枣(Clone)":
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject _createItem = GameObject.Instantiate(_SelectObject, new Vector3(_SelectObject.transform.position.x - 0.02f * (i + 1), _SelectObject.transform.position.y - 0.01f * UnityEngine.Random.Range(-1, 1), _SelectObject.transform.position.z - 0.02f * UnityEngine.Random.Range(-1, 1)), Quaternion.identity);
                        _createItem.transform.SetParent(TargetPos);
                        _Addaccessories.Add(_createItem);
                    }
                    break;
                case "红豆(Clone)":
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject _createItem = GameObject.Instantiate(_SelectObject, new Vector3(_SelectObject.transform.position.x - 0.02f * (i + 1), _SelectObject.transform.position.y - 0.01f * UnityEngine.Random.Range(-1, 1), _SelectObject.transform.position.z - 0.02f * UnityEngine.Random.Range(-1, 1)), Quaternion.identity);
                        _createItem.transform.SetParent(TargetPos);
                        _Addaccessories.Add(_createItem);
                    }
                    break;
                case "花生(Clone)":
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject _createItem = GameObject.Instantiate(_SelectObject, new Vector3(_SelectObject.transform.position.x - 0.02f * (i + 1), _SelectObject.transform.position.y - 0.01f * UnityEngine.Random.Range(-1, 1), _SelectObject.transform.position.z - 0.02f * UnityEngine.Random.Range(-1, 1)), Quaternion.identity);
                        _createItem.transform.SetParent(TargetPos);
                        _Addaccessories.Add(_createItem);
                    }
                    break;
            }
            _SelectObject = null;
        }

        /// <summary>
        /// 创建guanjianwu 将可选择的节点配置的物体生成到鼠标位置
        /// </summary>
        /// <param name="clickItem"></param>
        /// <param name="InputPos"></param>
        /// <returns></returns>
        private GameObject CreateMoveItem(GameObject clickItem,Vector2 InputPos)
        {
            // Returns null when no AccessoriesList entry shares the clicked object's name.
            GameObject _cloneItem = null;
            string _itemName = clickItem.name;
            Debug.Log(_itemName);
            // The voice line plays on every accepted press, even when no prefab matches.
            Playsound(_itemName);
            Vector3 _cratePos = foodcamera.ScreenToWorldPoint(InputPos);
            for (int i = 0; i < AccessoriesList.Length; i++)
            {
                if (AccessoriesList[i].name == _itemName)
                {
                    _cloneItem = GameObject.Instantiate(AccessoriesList[i], _cratePos, Quaternion.identity);
                }
            }

            return _cloneItem;
        }
        /// <summary>
        /// 选择时ui的状态变化
        /// </summary>
        /// <param name="isckick"></param>
        /// <param name="clickitem"></param>
        private void ShowClickstate(bool isckick,GameObject clickitem=null)
        {
            if (isckick)
            {
                _SelectParentImg = clickitem.transform.parent.GetComponent<Image>();
                _SelectParentImg.sprite = selectafterImage;
            }
            else
            {
                // Restores the sprite of the last highlighted parent; before any pick there is
                // none, so nothing happens.
                if (_SelectParentImg!=null)
                {
                    _SelectParentImg.sprite = selectbeforImage;
                }             
            }
        }

        private void Playsound(string clickitem)
        {
            // Names not listed leave value null, and that null is still passed to PlayFromPrefab.
            string value=null;
            switch (clickitem)
            {
                case "红豆":
                    value = "GS10002";
                    break;
                case "红枣":
                    value = "GS10003";
                    break;
                case "枸杞":
                    value = "GS10004";
                    break;
                case "花生":
                    value = "GS10005";
                    break;
                case "柠檬片":
                    value = "GS10006";
                    break;
                case "红茶":
                    value = "GS10007";
                    break;
                default:
                    break;
            }
            SoundManager.Main.PlayFromPrefab(SoundType.人声, value);
        }
        #endregion
    }
}
