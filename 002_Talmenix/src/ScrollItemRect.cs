/*
 * Extends the UI ScrollRect so other code can react when a scroll drag starts or ends. Each
 * override runs the normal ScrollRect handling first, then calls the single registered callback,
 * if there is one.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
/// <summary>
/// 滚动条脚本
/// </summary>
public class ScrollItemRect : ScrollRect
{
    private Action<PointerEventData> _beginDragCallback;
    private Action<PointerEventData> _endDragCallback;
    //开始拖拽
    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        if (_beginDragCallback != null)
        {
            _beginDragCallback(eventData);
        }
    }
    //结束拖拽
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        if (_endDragCallback != null)
        {
            _endDragCallback(eventData);
        }
    }
    /// <summary>
    /// Replaces any earlier callback instead of adding to it; passing null turns the notification
    /// off.
    /// </summary>
    public void SetBeginDragCallback(Action<PointerEventData> callback)
    {
        _beginDragCallback = callback;
    }
    public void SetEndDragCallback(Action<PointerEventData> callback)
    {
        _endDragCallback = callback;
    }
}
