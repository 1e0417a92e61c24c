/*
 * Holds one delayed callback: its type, action and wait duration, plus the Time.time captured at
 * construction as the start point for measuring elapsed time.
 */
using UnityEngine;
using System;
using Talmenix.Framework.Utilities;
using Talmenix.Alvedex;

namespace KaoKaoNi
{
    public class WaitActionParameter
    {
        public Action _action;
        public float _time;
        public float _waitTime;
        public WaitActionType _type;

        public WaitActionParameter(WaitActionType type, Action action, float waitTime)
        {
            this._action = action;
            this._waitTime = waitTime;
            this._time = Time.time;
            this._type = type;
        }
    }
}
