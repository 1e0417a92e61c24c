using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Waits run as coroutines of the behaviour that asks for them, so they stop with it; CancleInvokeAllWait stops
/// every wait the behaviour still has pending.
/// </summary>
public static class MonoBehaviourExtension
{
    private static readonly ConditionalWeakTable<MonoBehaviour, List<Coroutine>> _waits = new ConditionalWeakTable<MonoBehaviour, List<Coroutine>>();

    private static void StartWait(MonoBehaviour mono, IEnumerator routine)
    {
        var coroutine = mono.StartCoroutine(routine);
        if (coroutine != null)
            _waits.GetOrCreateValue(mono).Add(coroutine);
    }

    /// <summary>
    /// ignoreTimeScale: the wait counts real seconds, so a paused or sped-up game does not change it.
    /// </summary>
    public static void InvokeWaitForSeconds(this MonoBehaviour mono, Action action, float time, bool ignoreTimeScale = false)
    {
        StartWait(mono, WaitForSeconds(action, time, ignoreTimeScale));
    }

    public static void InvokeWaitForSeconds(this MonoBehaviour mono, float time, Action action)
    {
        StartWait(mono, WaitForSeconds(action, time, false));
    }

    public static void Invoke(this MonoBehaviour mono, Action action, float time)
    {
        StartWait(mono, WaitForSeconds(action, time, false));
    }

    public static void InvokeWaitForEndOfFrame(this MonoBehaviour mono, Action action)
    {
        StartWait(mono, WaitFor(new WaitForEndOfFrame(), action));
    }

    public static void InvokeWaitForFixedUpdate(this MonoBehaviour mono, Action action)
    {
        StartWait(mono, WaitFor(new WaitForFixedUpdate(), action));
    }

    /// <summary>
    /// Calls action every time seconds, the first time after one wait, until cancelled.
    /// </summary>
    public static void InvokeRepeatingWaitForSeconds(this MonoBehaviour mono, Action action, float time)
    {
        StartWait(mono, RepeatWaitForSeconds(action, time));
    }

    public static void CancleInvokeAllWait(this MonoBehaviour mono)
    {
        List<Coroutine> waits;
        if (!_waits.TryGetValue(mono, out waits))
            return;
        foreach (var coroutine in waits)
            mono.StopCoroutine(coroutine);
        waits.Clear();
    }

    private static IEnumerator WaitForSeconds(Action action, float time, bool ignoreTimeScale)
    {
        if (ignoreTimeScale)
            yield return new WaitForSecondsRealtime(time);
        else
            yield return new WaitForSeconds(time);
        if (action != null)
            action();
    }

    private static IEnumerator WaitFor(YieldInstruction instruction, Action action)
    {
        yield return instruction;
        if (action != null)
            action();
    }

    private static IEnumerator RepeatWaitForSeconds(Action action, float time)
    {
        while (true)
        {
            yield return new WaitForSeconds(time);
            if (action != null)
                action();
        }
    }
}
