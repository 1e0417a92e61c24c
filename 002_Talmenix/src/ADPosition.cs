using UnityEngine;

public enum ADPosition
{
    /// <summary>
    /// Values are explicit, and NONE at 0 is the default.
    /// </summary>
    NONE = 0 ,             //直接顶部显示       
    TOP_LEFT = 1 ,         //屏幕顶部左对齐               
    TOP_CENTER = 2 ,       //屏幕顶部中对齐             
    TOP_RIGHT = 3 ,        //屏幕顶部右对齐
    BOTTOM_LEFT = 4 ,      //屏幕底部左对齐              
    BOTTOM_CENTER = 5 ,    //屏幕底部中对齐
    BOTTOM_RIGHT = 6 ,     //屏幕底部右对齐
}
