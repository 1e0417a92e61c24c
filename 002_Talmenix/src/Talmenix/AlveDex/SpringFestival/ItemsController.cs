using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// 道具控制: the board's items. A tap on an item selects it while the items may be clicked and are not locked;
    /// while they are frozen a tap breaks at the ice instead. A matched pair leaves the board, and an empty board is
    /// laid out again.
    /// </summary>
    public class ItemsController : Singleton<ItemsController>
    {
        [Header("所有道具，两两同名配对")]
        public List<ItemData> Items = new List<ItemData>();
        [Header("全部冰冻")]
        public GameObject AllIce;
        [Header("部分冰冻")]
        public GameObject PartIce;

        private bool _isLock = true;
        private bool _canClick;
        private bool _isFreeze;

        void Start()
        {
            foreach (var item in Items)
            {
                ItemData data = item;
                MyEventTriggerListener.Get(item.gameObject).onClick = (PointerEventData evenData) => Click(data);
            }
        }

        void Click(ItemData item)
        {
            if (_isFreeze)
            {
                Singleton<NianController>.Instance.BrokeIce();
                return;
            }
            if (_isLock || !_canClick)
                return;
            Singleton<PlayGameContrller>.Instance.Select(item);
        }

        public void SetItemsLock(bool isLock)
        {
            _isLock = isLock;
        }

        public void ItemsCanClick(bool canClick)
        {
            _canClick = canClick;
        }

        /// <summary>
        /// 打乱: the remaining items swap places at random.
        /// </summary>
        public void AttackRandomItems()
        {
            List<ItemData> left = LeftItems();
            List<Vector3> positions = left.Select(n => n.transform.position).OrderBy(n => Random.value).ToList();
            for (int i = 0; i < left.Count; i++)
                left[i].transform.position = positions[i];
        }

        /// <summary>
        /// While frozen a tap goes to the ice; the thaw lets the items be clicked again and the clock run on.
        /// </summary>
        public void IsFreezeItems(bool isFreeze, bool isAll = true)
        {
            _isFreeze = isFreeze;
            if (!isFreeze)
            {
                _canClick = true;
                Singleton<TimeBarController>.Instance.StartUpdateTime();
            }
            AllIce.SetActive(isFreeze && isAll);
            PartIce.SetActive(isFreeze && !isAll);
        }

        public int GetLeftItemsCount()
        {
            return LeftItems().Count;
        }

        public ItemData GetRandomItem()
        {
            List<ItemData> left = LeftItems();
            return left[Random.Range(0, left.Count)];
        }

        public ItemData FindSameItemData(ItemData item)
        {
            return LeftItems().Find(n => n != item && n.ItemName == item.ItemName);
        }

        /// <summary>
        /// 配对成功的道具离开
        /// </summary>
        public void RemoveItems(ItemData itemOne, ItemData itemTwo)
        {
            itemOne.gameObject.SetActive(false);
            itemTwo.gameObject.SetActive(false);
            if (GetLeftItemsCount() > 0)
                return;
            // 操作区域刷新
            SoundController.Instance.Play(SoundType.操作区域刷新);
            foreach (var item in Items)
                item.gameObject.SetActive(true);
            AttackRandomItems();
        }

        private List<ItemData> LeftItems()
        {
            return Items.FindAll(n => n.gameObject.activeSelf);
        }
    }
}
