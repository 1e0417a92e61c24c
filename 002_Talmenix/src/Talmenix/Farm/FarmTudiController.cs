using System;
using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Farm
{
    /// <summary>
    /// 土地: the farm's plots, each with the plant growing on it.
    /// </summary>
    public class FarmTudiController : Singleton<FarmTudiController>
    {
        [Serializable]
        public class TudiItem
        {
            public GameObject _plant;
        }

        public TudiItem[] tudiItem = new TudiItem[0];
    }
}
