/*
 * Extension helpers: one applies a layer to an object and its descendants, the other looks up an
 * animation clip's length by name from an Animator's controller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    /// <summary>
    /// GameObject扩展类
    /// </summary>
    public static class GameObjectUtility
    {
        /// <summary>
        /// 设置所有子节点layer
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="layer"></param>
        public static void SetLayer(this GameObject obj, int layer)
        {
            obj.layer = layer;
            if (obj.transform.childCount == 0) {
                return;
            }
            // GetComponentsInChildren includes the root and, without includeInactive, skips
            // inactive descendants, which therefore keep their old layer.
            foreach (Transform item in obj.GetComponentsInChildren<Transform>())
            {
                item.gameObject.layer = layer;           
            }       
        }

        public static float GetAnimationLenghtByName(this Animator animator,string name)
        {
            RuntimeAnimatorController ac = animator.runtimeAnimatorController;
            AnimationClip[] clips = ac.animationClips;
            foreach(AnimationClip i in clips)
            {
                // The match is exact and case-sensitive; with duplicate names, the first clip
                // wins.
                if (i.name.Equals(name))
                {
                    return i.length;
                }
            }
            // When no clip matches, the result is 0, so a caller using it as a delay gets none.
            return 0;
        }
    }
}
