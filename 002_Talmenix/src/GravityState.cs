using UnityEngine;


public enum GravityState
{
     /// <summary>
     /// stay is 0, the default: walking on the ground.
     /// </summary>
     stay,//在地上走
     left,//左摇晃
     right//右摇晃
}
