// Stand-in for the analytics SDK that the game's Analytics hands its events to: no service is reached from this
// machine; each event is recorded here (and reported) so that a run or a test can read what was sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace AnalyticsSdk
{
    public static class AnalyticsAgent
    {
        public class Sent
        {
            public string eventId;
            public Dictionary<string, string> attributes;
        }

        public static readonly List<Sent> Events = new List<Sent>();

        static AnalyticsAgent() { Player.AddResetter(() => Events.Clear()); }

        public static void Event(string eventId, IDictionary<string, string> attributes)
        {
            var sent = new Sent { eventId = eventId, attributes = attributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(attributes) };
            Events.Add(sent);
            Player.Tell("analytics " + eventId + (sent.attributes.Count == 0 ? "" : " {" + string.Join(", ", sent.attributes.Select(a => a.Key + ": " + a.Value)) + "}"));
        }
    }
}
