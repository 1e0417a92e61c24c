using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Talmenix.Uno;
using Talmenix.Alvedex.NewMainRoom;

namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// Queues screen announcements for the current age group and tracks which have already been
    /// shown; the push being shown has its role on the screen.
    /// </summary>
    public class DisplayPushControl : MonoBehaviour
    {
        private DisplayPushData _pushData;
        [Header("角色渲染的父物体")]
        public UnityEngine.Transform _roleDrawParent;
        private GameObject _roleObj;
        // the push being shown is the game's own state: an inspector value (made by Unity, never null) would hold up the queue
        [System.NonSerialized]
        public DisplayPushInfo _nowPushInfo;
        private List<DisplayPushInfo> _nowPushDataList = new List<DisplayPushInfo>();
        public List<string> _nowPushList = new List<string>();
        [Header("角色预置列表")]
        public List<GameObject> _rolePresetList = new List<GameObject>();
        public List<string> _waitPushList = new List<string>();
        public List<string> _hasPushList = new List<string>();
        void Awake()
        {
            // Awake loads the push table from Resources and fills the current list before any
            // queue call.
            TextAsset ta = Resources.Load<TextAsset>("配置/显示屏推送数据");
            var fileBinData = ta.bytes;
            _pushData = fileBinData.DeserializeBinary<DisplayPushData>();
            ResetNowPushList();
        }

        void Start()
        {
        }

        private void CreatePushRole(string roleName)
        {
            if (_roleObj != null)
            {
                return;
            }
            var roleObj = _rolePresetList.Find(n => n.name == roleName);
            _roleObj = GameObject.Instantiate(roleObj);
            _roleObj.transform.SetParent(_roleDrawParent, false);
        }

        private void DeletePushRole()
        {
            if (_roleObj == null)
            {
                return;
            }
            GameObject.Destroy(_roleObj);
            // The next push's role may come in this same frame, before the old one is gone.
            _roleObj = null;
        }

        /// <summary>
        /// 添加到显示推送等待名单
        /// </summary>
        public void AddPushToWaitList(DisplayPushType type, string itemName)
        {
            // A festival item jumps to the head of the wait list.
            if (type == DisplayPushType.节日)
            {
                _waitPushList.Insert(0, itemName);
            }
            else
            {
                // Other items go in behind a festival at the head, so the festival stays first.
                var datas = _nowPushDataList.Find(n => n.pushType == DisplayPushType.节日);
                if (datas != null && _waitPushList.Contains(datas.pushName))
                {
                    _waitPushList.Insert(1, itemName);
                }
                else
                {
                    _waitPushList.Insert(0, itemName);
                }
            }
        }

        /// <summary>
        /// 添加到已推送显示屏推送
        /// </summary>
        /// <param name="itemName"></param>
        public void AddPushToHasPushList(string itemName)
        {
            _hasPushList.Add(itemName);
        }

        /// <summary>
        /// 设置当前要推送的物体
        /// </summary>
        public void SetNowPush()
        {
            // The counter is raised only when a push is set, so the cap is 10 shows a day.
            if (MainRoomData._everyDayPushCount >= 10)
            {
                return;
            }
            if (_waitPushList.Count == 0)
            {
                return;
            }
            // Only one push is active at a time; the next is taken when FinishNowPush clears it.
            if (_nowPushInfo != null)
            {
                return;
            }
            // Names not in the current age list stay at the head and block the queue.
            var datas = _nowPushDataList.Find(n => n.pushName == _waitPushList[0]);
            if (datas == null)
            {
                return;
            }
            _waitPushList.RemoveAt(0);
            MainRoomData._everyDayPushCount++;
            _nowPushInfo = datas;
            CreatePushRole(datas.roleName);
        }

        /// <summary>
        /// 完成当前的推送操作
        /// </summary>
        public void FinishNowPush()
        {
            // Needs an active push; _nowPushInfo must be non-null here.
            AddPushToHasPushList(_nowPushInfo.pushName);
            DeletePushRole();
            _nowPushInfo = null;
            SetNowPush();
        }

        /// <summary>
        /// 年龄发生变动，重新获取当前推送列表，清理等待推送
        /// </summary>
        private void ResetNowPushList()
        {
            // Chooses the high or low table by MainRoomData._isHighAge.
            if (MainRoomData._isHighAge)
            {
                _nowPushDataList = _pushData.high_infos.ToList();
            }
            else
            {
                _nowPushDataList = _pushData.low_infos.ToList();
            }

            for (int i = 0; i < _nowPushDataList.Count; i++)
            {
                _nowPushList.Add(_nowPushDataList[i].pushName);
            }

            // A festival at the head survives an age change; every other waiting item is dropped.
            if (_waitPushList.Count > 0)
            {
                var firstData = _nowPushDataList.Find(n => n.pushName == _waitPushList[0]);
                if (firstData != null && firstData.pushType == DisplayPushType.节日)
                {
                    _waitPushList.RemoveRange(1, _waitPushList.Count - 1);
                }
                else
                {
                    _waitPushList.Clear();
                }
            }

            // The shown-history list keeps only names that exist in the new age list.
            var removeList = _hasPushList.FindAll(n => !_nowPushList.Contains(n));
            foreach (var item in removeList)
            {
                _hasPushList.Remove(item);
            }
        }

    }

}
