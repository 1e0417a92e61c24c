using DraveTia;
using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// 比赛管理器: holds the race's guide, the tour.
    /// </summary>
    public class RaceManager : MonoSingleton<RaceManager>
    {
        public RaceTour tour;

        protected override void OnAwake()
        {
        }

        protected override void OnDestroying()
        {
        }
    }

    /// <summary>
    /// The race's guide: one child per step; ShowTour shows that step alone, HideTour hides the guide.
    /// </summary>
    public class RaceTour : MonoBehaviour
    {
        public void ShowTour(int step)
        {
            gameObject.SetActive(true);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SetActive(i == step);
        }

        public void HideTour()
        {
            gameObject.SetActive(false);
        }
    }
}
