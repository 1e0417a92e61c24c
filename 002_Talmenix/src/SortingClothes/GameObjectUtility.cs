/*
 * Extension helpers that set a layer on a whole hierarchy and look up an animation clip's length
 * by name.
 */
using UnityEngine;

namespace SortingClothes
{
    public static class GameObjectUtility
    {
        //设置层级
        public static void SetLayer(this GameObject obj, int layer)
        {
            obj.layer = layer;
            if (obj.transform.childCount == 0)
            {
                return;
            }
            // The parameterless GetComponentsInChildren includes the object's own Transform but
            // skips inactive children, so inactive descendants keep their old layer.
            Transform[] trans = obj.GetComponentsInChildren<Transform>();
            for (int i = 0; i < trans.Length; i++)
            {
                trans[i].gameObject.layer = layer;
            }
        }

        //获得动画剪辑
        public static float GetAnimationLenghtByName(this Animator animator,string name)
        {
            var ac = animator.runtimeAnimatorController;
            AnimationClip[] animationClips = ac.animationClips;
            // Returns the length in seconds of the first clip whose name matches exactly; with no
            // match it returns 0.
            foreach (var v in animationClips)
            {
                if (v.name.Equals(name))
                {
                    return v.length;
                }
            }
            return 0;
        }

    }

}
