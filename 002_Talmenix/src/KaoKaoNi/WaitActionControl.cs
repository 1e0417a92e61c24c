using System;
using System.Collections.Generic;
using UnityEngine;
using Talmenix.Alvedex;
using Talmenix.Framework.Utilities;

namespace KaoKaoNi
{
    /// <summary>
    /// Runs each waiting action once its wait has passed on the game clock; removing them all drops
    /// the callbacks of voices that were stopped.
    /// </summary>
    public class WaitActionControl : Singleton<WaitActionControl>
    {
        List<WaitActionParameter> _waitActions = new List<WaitActionParameter>();

        public void AddWaitAction(WaitActionType type, Action action, float waitTime)
        {
            _waitActions.Add(new WaitActionParameter(type, action, waitTime));
        }

        public void RemoveAllWaitAction()
        {
            _waitActions.Clear();
        }

        void Update()
        {
            foreach (var item in _waitActions.ToArray())
            {
                if (Time.time - item._time < item._waitTime || !_waitActions.Remove(item))
                    continue;
                item._action();
            }
        }
    }
}
