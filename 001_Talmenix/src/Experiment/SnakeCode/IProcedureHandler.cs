/*
 * Declares the contract for a handler that processes procedure data against an FSM and GameObject,
 * returning a bool, and that can also be interrupted.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Talmenix.Experiment.SnakeCode
{
    /// <summary>
    /// 剧情处理器
    /// </summary>
    public interface IProcedureHandler
    {
        /// <summary>
        /// Type the handler reports as the one it handles.
        /// </summary>
        System.Type MatchType { get; }

        /// <summary>
        ///  处理帧逻辑
        /// </summary>
        /// <returns>处理状态</returns>
        bool Process(object data, FSM fsm, GameObject go, string procedureName);

        /// <summary>
        /// 中断需要执行的
        /// </summary>
        bool Interruption();
    }
}
