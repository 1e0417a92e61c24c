using System.Collections;
using DragonBones;

namespace Talmenix.Uno
{
    public static class UnityArmatureComponentExtension
    {
        /// <summary>
        /// Yield it in a coroutine to wait until the animation playing now completes, or, for one that loops, ends a
        /// loop.
        /// </summary>
        public static IEnumerator WaitForAnimationComplete(this UnityArmatureComponent armature)
        {
            bool complete = false;
            ListenerDelegate<EventObject> listener = (type, eventObject) => complete = true;
            armature.AddDBEventListener(EventObject.COMPLETE, listener);
            armature.AddDBEventListener(EventObject.LOOP_COMPLETE, listener);
            while (!complete)
                yield return null;
            armature.RemoveDBEventListener(EventObject.COMPLETE, listener);
            armature.RemoveDBEventListener(EventObject.LOOP_COMPLETE, listener);
        }
    }
}
