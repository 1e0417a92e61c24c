/*
 * Records the outcome of drag, pointer and mouse phases, with Free (0) as the default in all three
 * enums. Most phases are split into Error and Success results, and the drag enum adds a separate
 * finger error.
 */
using UnityEngine;
using DG.Tweening;

namespace Talmenix.Alvedex.X_2
{
    /// <summary>
    /// 图片拖拽状态
    /// </summary>
    public enum EnumDragState
    {
        Free = 0,
        OnBeginDragError = 1,
        OnBeginDragSuccess = 2,
        OnDragError = 3,
        OnDragFingerError = 4,
        OnDragSuccess = 5,
        OnEndDragError = 6,
        OnEndDragSuccess = 7,
    }

    public enum EnumPointState
    {
        Free = 0,
        OnPointerDownError = 1,
        OnPointerDownSuccess = 2,
        OnPointerUpError = 3,
        OnPointerUpSuccess = 4,
    }

    public enum EnumUpdateMoveState
    {
        Free = 0,
        MousePointDownError = 1,
        MousePointDownSuccess = 2,
        MouseMove = 3,
        MouseUp = 4,
    }
}
