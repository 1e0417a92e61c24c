using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Farm
{
    /// <summary>
    /// 农场: the crop being grown this time.
    /// </summary>
    public class FarmGameController : Singleton<FarmGameController>
    {
        public string plantName;
    }
}
