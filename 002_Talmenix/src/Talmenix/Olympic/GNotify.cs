/*
 * Keeps a list of callbacks for each notification name: Watch appends, Unwatch removes the first
 * matching copy, and Notify calls the list in order. RACE is one shared instance, and every other
 * instance keeps its own lists.
 */
using System;
using System.Collections.Generic;

namespace Talmenix.Olympic
{
    /// <summary>
    /// Named notifications: watchers of a name are called, in the order they began watching, when it is notified.
    /// </summary>
    public class GNotify
    {
        public static readonly GNotify RACE = new GNotify();

        private readonly Dictionary<string, List<Action>> _watchers = new Dictionary<string, List<Action>>();

        public void Watch(string name, Action action)
        {
            List<Action> list;
            if (!_watchers.TryGetValue(name, out list))
                _watchers[name] = list = new List<Action>();
            list.Add(action);
        }

        public void Unwatch(string name, Action action)
        {
            List<Action> list;
            if (_watchers.TryGetValue(name, out list))
                list.Remove(action);
        }

        public void Notify(string name)
        {
            List<Action> list;
            if (!_watchers.TryGetValue(name, out list))
                return;
            // Notify walks a copy of the list, so a callback may Watch or Unwatch during Notify,
            // and such changes apply from the next call.
            foreach (var action in list.ToArray())
                action();
        }
    }
}
