/*
 * Contract for fish sections: an Enter and an Exit method.
 */
using UnityEngine;

public interface FishSectionbase 
{
    void Enter();
    void Exit();
}
