using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 声音管理器 of the street's stories: the restaurant's sound manager, taking the street's sound types, which are
    /// the same two (音效, 人声).
    /// </summary>
    public class SoundManager : RevolvingRestaurant.SoundManager
    {
        private static SoundManager main;

        public new static SoundManager Main
        {
            get
            {
                if (main == null)
                {
                    main = new GameObject("SoundManager").AddComponent<SoundManager>();
                }
                return main;
            }
        }

        public Sound PlayFromPrefab(SoundType soundType, string name, GameObject playGameObject = null)
        {
            return PlayFromPrefab((RevolvingRestaurant.SoundType)soundType, name, playGameObject);
        }
    }
}
