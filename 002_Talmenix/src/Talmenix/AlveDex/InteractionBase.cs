/*
 * Base for a self-removing interaction panel: Enter stores a return callback, and Exit runs it
 * once, clears it, then destroys the GameObject through a deferred InvokeWaitForFixedUpdate call.
 */
using System;
using Talmenix.Uno;
using UnityEngine;

namespace Talmenix.Alvedex
{
    public class InteractionBase : MonoBehaviour
    {
        private Action _exitBackAction;//退出的回调动作

        public virtual void Enter(Action backAction)
        {
            _exitBackAction = backAction;
        }

        public virtual void Exit()
        {
            if (_exitBackAction != null)
            {
                _exitBackAction();
                _exitBackAction = null;
            }
            this.InvokeWaitForFixedUpdate(() =>
            {
                GameObject.Destroy(gameObject);
            });
        }


    }
}
