/*
 * Scene singleton holding the voice clips (PersonSoundList) and effect clips (EffectSoundList).
 * SoundManager.PlayFromPrefab searches these lists by exact clip name and takes the first match.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Alvedex.RevolvingRestaurant
{
    /// <summary>
    /// 声音资源
    /// </summary>
    public class SoundResource : Singleton<SoundResource>
    {
        public List<AudioClip> PersonSoundList;

        public List<AudioClip> EffectSoundList;

    }
}
