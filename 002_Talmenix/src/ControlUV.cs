using System;
using System.Collections;
using Talmenix.Alvedex;
using Talmenix.Alvedex.X_UV;
using UnityEngine;

/// <summary>
/// The QiQi screen transition: QiQi's picture wipes in over the screen (In), the scene changes under it, and it
/// wipes out again (Out).
/// </summary>
public class ControlUV : Singleton<ControlUV>
{
    public float animaTime = 1f;
    public Animator animator;

    public void LeadQiQiAnima(Action covered, Action done)
    {
        StartCoroutine(Lead(covered, done));
    }

    private IEnumerator Lead(Action covered, Action done)
    {
        Play(UVAnimaType.In);
        yield return new WaitForSeconds(animaTime);
        if (covered != null)
            covered();
        Play(UVAnimaType.Out);
        yield return new WaitForSeconds(animaTime);
        if (done != null)
            done();
    }

    private void Play(UVAnimaType type)
    {
        if (animator != null)
            animator.Play(type.ToString());
    }
}
