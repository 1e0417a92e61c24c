using UnityEngine;

public enum BedRoom_ToyState
{
    /// <summary>
    /// Unnumbered, so stored integers shift if entries are inserted.
    /// </summary>
    Stay,//站在场景中
    Active,//玩具开始移动后的状态
    GameStart,//玩转筒玩具开始运动后的状态（防止一般玩家误碰导致不必要的玩法障目和切换游戏状态）
    DragShadow,//拖拽的状态（目前是转筒的拖拽状态）
    GameWin,//小游戏成功：如若未拖入转筒时便按成功按钮，则需回归主状态并回归初始位置
}
