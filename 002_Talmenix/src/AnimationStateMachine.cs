/*
 * Forwards Unity animator state events to public delegates, so other components can react without
 * being animator behaviours themselves. State enter and exit pass the state's full path hash to
 * the main callbacks and its tag hash to the sound callbacks. Sub-state-machine enter and exit
 * pass the machine's path hash to both. Each delegate is checked for null, so any left unset is
 * skipped.
 */
using System;
using UnityEngine;

public class AnimationStateMachine : StateMachineBehaviour
{
    /// <summary>
    /// 动画状态机监听委托
    /// </summary>
    public Action<Animator, int> EnterStateCallback;
    /// <summary>
    /// Exit delegates fire from both state exit and sub-state-machine exit.
    /// </summary>
    public Action<Animator, int> ExitStateCallback;
    public Action<Animator, int> EnterStateSoundCallback;
    public Action<Animator, int> ExitStateSoundCallback;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        if (EnterStateCallback != null)
        {
            EnterStateCallback(animator, stateInfo.fullPathHash);
        }
        if (EnterStateSoundCallback != null)
        {
            // The sound callback receives the tag hash, so its listeners match on a state's tag
            // rather than its name.
            EnterStateSoundCallback(animator, stateInfo.tagHash);
        }
    }
    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        base.OnStateMachineEnter(animator, stateMachinePathHash);
        if (EnterStateCallback != null)
        {
            EnterStateCallback(animator, stateMachinePathHash);
        }
        if (EnterStateSoundCallback != null)
        {
            EnterStateSoundCallback(animator, stateMachinePathHash);
        }
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        base.OnStateMachineExit(animator, stateMachinePathHash);
        if (ExitStateCallback != null)
        {
            ExitStateCallback(animator, stateMachinePathHash);
        }
        if (ExitStateSoundCallback != null)
        {
            ExitStateSoundCallback(animator, stateMachinePathHash);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        if (ExitStateCallback != null)
        {
            ExitStateCallback(animator, stateInfo.fullPathHash);
        }
        if (ExitStateSoundCallback != null)
        {
            ExitStateSoundCallback(animator, stateInfo.tagHash);
        }
    }
}
