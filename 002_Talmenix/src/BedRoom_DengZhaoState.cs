using UnityEngine;

public enum BedRoom_DengZhaoState
{
    /// <summary>
    /// Draging sits between on and off while the drag is in progress.
    /// </summary>
    OnLight,//开灯
    OutLight ,//关灯
    Draging ,//正在拖
}
