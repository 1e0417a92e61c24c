using UnityEngine;

public enum FoldSection
{
    /// <summary>
    /// 空 at 0 is the default; 完成 is last, at 4.
    /// </summary>
    空,//没有
    向右,//向右
    向左,//向左
    向上,//向上
    完成,//完成
}
