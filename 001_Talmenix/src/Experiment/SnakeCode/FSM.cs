using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Experiment.SnakeCode
{
    /// <summary>
    /// 有限状态机: runs one procedure at a time as a coroutine, from DefaultProcedure on. A procedure ends when it
    /// yields FsmProcState.Success or Failure or runs out; then the first transition rule, in the order added, whose
    /// from is the ended procedure or null (any) and whose conditions all hold, names the next one (DefaultProcedure
    /// when none does). A procedure may yield null or FsmProcState.Running (next frame), a WaitForSeconds or an
    /// IEnumerator. GotoState leaves the running procedure at once.
    /// </summary>
    public class FSM : MonoBehaviour
    {
        private class TransitionRule
        {
            public ProcedureAction from;
            public ProcedureAction to;
            public Func<bool>[] conditions;
        }

        private readonly List<TransitionRule> _rules = new List<TransitionRule>();
        private ProcedureAction _current;
        private Coroutine _running;
        private int _generation;

        public ProcedureAction DefaultProcedure { get; set; }

        public string CurrentProcedureName
        {
            get { return _current == null ? null : _current.Method.Name; }
        }

        public void AddTransitionRule(ProcedureAction from, ProcedureAction to, Func<bool>[] conditions = null)
        {
            _rules.Add(new TransitionRule { from = from, to = to, conditions = conditions ?? new Func<bool>[0] });
        }

        public void GotoState(ProcedureAction procedure)
        {
            if (_running != null)
                StopCoroutine(_running);
            _running = null;
            _current = procedure;
            _generation++;
            if (isActiveAndEnabled)
                _running = StartCoroutine(Run(procedure, _generation));
        }

        protected virtual void OnEnable()
        {
            if (DefaultProcedure != null)
                GotoState(DefaultProcedure);
        }

        private IEnumerator Run(ProcedureAction procedure, int generation)
        {
            IEnumerator steps = procedure();
            while (steps.MoveNext())
            {
                // a GotoState from inside the procedure has already moved on
                if (generation != _generation)
                    yield break;
                object step = steps.Current;
                if (step is FsmProcState)
                {
                    if ((FsmProcState)step != FsmProcState.Running)
                        break;
                    yield return null;
                }
                else
                {
                    yield return step;
                }
            }
            if (generation != _generation)
                yield break;
            _running = null;
            GotoState(Next(procedure));
        }

        private ProcedureAction Next(ProcedureAction ended)
        {
            foreach (var rule in _rules)
            {
                if (rule.from != null && !SameProcedure(rule.from, ended))
                    continue;
                if (Array.TrueForAll(rule.conditions, condition => condition()))
                    return rule.to;
            }
            return DefaultProcedure;
        }

        private static bool SameProcedure(ProcedureAction a, ProcedureAction b)
        {
            return a.Method == b.Method && a.Target == b.Target;
        }
    }
}
