using UnityEngine;

/// <summary>
/// Implementers supply Spawn, Enter and Exit, none taking arguments or returning values.
/// </summary>
public interface FlowerContrlManege
{
 //生成
  void Spawn();
    //进入
	void Enter();
	//退出
	void Exit();



}
