using UnityEngine;

public enum BedRoom_LightState
{
    /// <summary>
    /// Low is 0, the default; Height is 1.
    /// </summary>
    Low,//小
    Height,//大
}
