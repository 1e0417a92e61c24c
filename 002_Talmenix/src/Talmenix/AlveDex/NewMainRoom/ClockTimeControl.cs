/*
 * Turns the clock hands to the local time. Start records the hands' initial angles and calls
 * Refresh now and every 3 seconds. Refresh adds a z rotation to those angles only when the hour or
 * minute has changed.
 */
using System;
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class ClockTimeControl : MonoBehaviour
    {

        /// <summary>
        /// 时针
        /// </summary>
        public Transform _hourTran;
        /// <summary>
        /// 分针
        /// </summary>
        public Transform _minutesTran;

        /// <summary>
        /// 当前获取的系统时间（小时）
        /// </summary>
        public int _nowHour = 0;
        /// <summary>
        /// 时针对应的小时数值（含分钟换算）
        /// </summary>
        public float _realHour = 0;
        public int _nowMinutes = 0;
        /// <summary>
        /// 时针初始角度
        /// </summary>
        private Vector3 _startHourAngle;
        /// <summary>
        /// 分针初始角度
        /// </summary>
        private Vector3 _startMinutesAngle;

        // Use this for initialization
        void Start()
        {

            _startHourAngle = _hourTran.localEulerAngles;
            _startMinutesAngle = _minutesTran.localEulerAngles;

            Refresh();
            this.InvokeRepeatingWaitForSeconds(Refresh, 3f);
        }

        /// <summary>
        /// 每3秒刷新（检测）系统时间并修正时针位置
        /// </summary>
        public void Refresh()
        {
            int thisHour = DateTime.Now.Hour;
            int thisMinutes = DateTime.Now.Minute;
            //判断需不需要修正时针，以此优化性能
            if (thisHour == _nowHour && _nowMinutes == thisMinutes)
            {
                return;
            }
            else
            {
                _nowHour = thisHour;
                _nowMinutes = thisMinutes;
                //计算具体数值
                _realHour = _nowHour + _nowMinutes / 60.0f;
                //获取真实的角度数值
                var calculateHourNum = _startHourAngle + new Vector3(0, 0, 30 * _realHour);
                // The hour hand turns 30° per hour, with minutes as a fraction, and the minute
                // hand 6° per minute. For example, 15:30 gives 15.5 h, so 465° on the hour hand
                // (105° past the start) and 180° on the minute hand.
                var calculateMinutesNum = _startMinutesAngle + new Vector3(0, 0, 6 * _nowMinutes);

                _hourTran.localEulerAngles = calculateHourNum;
                _minutesTran.localEulerAngles = calculateMinutesNum;
            }
        }

    }
}
