using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Talmenix.Experiment.SnakeCode
{
    /// <summary>
    /// 有限状态机状态
    /// </summary>
    public enum FsmStatus : int
    {
        /// <summary>
        /// Value 0, the enum default.
        /// </summary>
        Running,        // 运行中
        Stopped,        // 已停止
        Interrupting    // 中断进行中
    }
    /// <summary>
    /// 有限状态机处理状态
    /// </summary>
    public enum FsmProcState : int
    {
        Running,        // 运行中
        Success,        // 成功
        Failure         // 失败
    }

    /// <summary>
    /// Steps return IEnumerator so they can yield and resume across frames as a coroutine.
    /// </summary>
    public delegate IEnumerator ProcedureAction();
}
