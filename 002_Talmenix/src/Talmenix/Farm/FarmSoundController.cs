using Talmenix.Alvedex;
using Talmenix.Alvedex.RevolvingRestaurant;
using UnityEngine;

namespace Talmenix.Farm
{
    /// <summary>
    /// QiQi's spoken lines on the farm, each clip named after its line.
    /// </summary>
    public class FarmSoundController : Singleton<FarmSoundController>
    {
        public void PlaySound(FarmSoundType type)
        {
            SoundManager.Main.PlayFromAssetbundle(type.ToString(), true);
        }
    }
}
