// Stand-in for the Spine runtime (Spine, Spine.Unity): the project imports its namespaces; the skeleton components are
// those a scene would hold.
using UnityEngine;

namespace Spine
{
    public class Skeleton { public string name; }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour { public Spine.Skeleton skeleton; }
}
