using System;
using Talmenix.Alvedex;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Walks Kiki with its NavMeshAgent to a point, or puts Kiki there at once, and calls onFinished on arrival.
/// </summary>
public class KikiController : Singleton<KikiController>
{
    private NavMeshAgent agent;
    private Action onFinished;

    protected override void Awake()
    {
        base.Awake();
        agent = GetComponent<NavMeshAgent>();
    }

    public void SetDestination(Vector3 pos, bool isDirectly = false, Action onFinished = null)
    {
        this.onFinished = onFinished;
        if (isDirectly)
        {
            agent.Warp(pos);
            Arrive();
            return;
        }
        agent.SetDestination(pos);
    }

    void Update()
    {
        if (onFinished == null || agent.pathPending || agent.remainingDistance > agent.stoppingDistance)
            return;
        Arrive();
    }

    private void Arrive()
    {
        // Cleared first, so a callback may set the next destination.
        Action finished = onFinished;
        onFinished = null;
        if (finished != null)
            finished();
    }
}
