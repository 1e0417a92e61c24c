using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A lasting object, made on first use, that static helpers run their waits on.
/// </summary>
public class GlobalGameObject : MonoBehaviour
{
    static GlobalGameObject _instance;

    public static GlobalGameObject Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("GlobalGameObject");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<GlobalGameObject>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Calls action with the instruction once the instruction has been waited for.
    /// </summary>
    public void InvokeWaitForYieldInstruction<T>(Action<T> action, T instruction) where T : YieldInstruction
    {
        StartCoroutine(WaitForYieldInstruction(action, instruction));
    }

    IEnumerator WaitForYieldInstruction<T>(Action<T> action, T instruction) where T : YieldInstruction
    {
        yield return instruction;
        action(instruction);
    }
}
