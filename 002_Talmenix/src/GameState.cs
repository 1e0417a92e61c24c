using UnityEngine;

public enum GameState
{
    /// <summary>
    /// Values run 0 to 7, and 空 is the default.
    /// </summary>
    空,//空
    顾客走近店铺,//顾客走近店铺
    选择包装方式,//选择包装方式
    花卉选择,//花卉选择
    花卉修剪,//花卉修剪
    包装环节,//包装
    丝带选择,//系丝带
    售卖鲜花,//售卖鲜花
}
