using UnityEngine;

public enum Effect
{
    /// <summary>
    /// TapLaXia is 0, the default effect.
    /// </summary>
    TapLaXia,//被机械熊拉下来的是光线
    TapLight,//点击转换光明
    TapShadow,//点击转换影子
    DragLight,//拉下时转换成光线
}
