using UnityEngine;

public enum BedRoom_State
{
   /// <summary>
   /// JuQing is 0, so an unset field holds it.
   /// </summary>
   JuQing,//走剧情点
   Stay,//单纯待机
   FaceQiQi,//面向奇奇
   InChestGame,//正在玩玩具箱小游戏
   InPhenakistiScopeGame,//正在玩转筒小游戏

}
