/*
 * Contract for a racer: assign it a waypoint track, freeze it, and read its progress and finish
 * state.
 */
using UnityEngine;

namespace Talmenix.Olympic
{
    public interface IRaceController
    {
        void SetTrack(Waypoints waypoints);
		bool Frozen { get; set; }
        bool CrossedTheLine { get; }

        float PercentageTraveled { get; }
    }
}
