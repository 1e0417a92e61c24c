using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// A strand that can be curled and frizzed: the atlas column follows the curl and the row the frizz.
    /// </summary>
    public class HairImplementation : NewHairBase
    {
        [Range(0f, 1f)]
        public float curlFactor;
        [Range(0f, 1f)]
        public float frizzFactor;

        public void UpdateTextureFrame()
        {
            textureFrameIndex = Mathf.RoundToInt(frizzFactor * 7) * 32 + Mathf.RoundToInt(curlFactor * 31);
        }
    }
}
