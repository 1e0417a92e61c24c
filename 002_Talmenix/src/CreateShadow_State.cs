using UnityEngine;

public enum CreateShadow_State
{
    /// <summary>
    /// Normal is 0, the default state.
    /// </summary>
    Normal,//常规阴影是否可拖拽
    InteractionToy,//影子互动道具
}
