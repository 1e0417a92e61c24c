/*
 * An asset holding an array of animation clips, with no behavior of its own.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 剧情动作片段
    /// </summary>
    public class AnimationClipScriptableObject : ScriptableObject
    {
        public AnimationClip[] clips;
    }
}
