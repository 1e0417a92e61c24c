using UnityEngine;

public enum CollectOrnamentState
{
    /// <summary>
    /// Price is 0, so showing the price is the default.
    /// </summary>
    Price,//展示价格
    TapGet//提示点击获得
}
