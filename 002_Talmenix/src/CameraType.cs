using UnityEngine;

public enum CameraType
{
    /// <summary>
    /// 初始相机 is 0, so an unset field selects it.
    /// </summary>
    初始相机,//初始相机
	挑花相机,//挑花相机
	修剪相机,//修剪相机
	花篮相机,//花篮相机
    包装纸相机//包装相机
}
