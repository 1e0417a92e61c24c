/*
 * Data holder for a repeated action: its name, callback, interval and count, with _time stamped
 * from Time.time at construction.
 */
using UnityEngine;

namespace SortingClothes
{
    public class LoopParameter
    {
        public System.Action _action;
        public float _time;//开始时间
        public float _interval;//每次重复间隔
        public string _actionName;//名字
        public int _times;//次数

        /// <summary>
        /// 重复输入
        /// </summary>
        public LoopParameter(string actionName, System.Action action, float interval, int times)
        {
            _time = Time.time;
            _actionName = actionName;
            _action = action;
            _interval = interval;
            _times = times;
        }
    }

}
