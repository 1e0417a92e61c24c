using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// One strand in a saved haircut (a &lt;Hair&gt; element).
    /// </summary>
    public class HairInfo
    {
        public string name;
        public Vector2[] controlPoints;
        public Color color1;
        public Color color2;
        public Color color3;
        public Color color4;
        public float length;
        public float curlFactor;
        public float frizzFactor;
        public bool shaved;
        public bool razored;
    }
}
