using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Product
{
    /// <summary>
    /// 学习计划窗口: opened from the chest, whose transform it is handed. Opening opens the coin box, the mascot greets
    /// and the plan fills the rows; the coins of each app played long enough fly to the box; closing records the day.
    /// </summary>
    public class PCScheduleWindow : ProductBasicWindow
    {
        [HideInInspector]
        public Transform boxButtonTransform;

        [SerializeField]
        private PCScheduleCoinBox coinBox;
        [SerializeField]
        private PCScheduleKiKi kiki;
        [SerializeField]
        private PCSchedulePlayProgress[] progresses;
        [SerializeField]
        private PCScheduleParticles particlesPrefab;

        protected override void PlayOpenAnimation(System.Action onComplete)
        {
            base.PlayOpenAnimation(onComplete);
            coinBox.OnOpen();
            kiki.Greeting();
            SetSchedule(PCScheduleNative.GetPersonalizedSchedule());
        }

        protected override void PlayCloseAnimation(System.Action onComplete)
        {
            coinBox.OnClose();
            PCScheduleNative.SetOpenComplete();
            base.PlayCloseAnimation(onComplete);
        }

        /// <summary>
        /// Each row shows the item of its index, and the items not yet settled are. A null plan (the editor's) leaves
        /// the rows as they are.
        /// </summary>
        public void SetSchedule(IList<PCScheduleItemData> list)
        {
            if (list == null)
                return;
            var settle = new List<int>();
            for (int i = 0; i < progresses.Length && i < list.Count; i++)
            {
                progresses[i].SetData(list[i]);
                if (list[i].NeedsTakeEffect())
                    settle.Add(i);
            }
            if (settle.Count > 0)
                StartCoroutine(TakeEffectCoroutine(list, settle));
        }

        /// <summary>
        /// One item after another: its row counts its coins away while they fly to the box, which counts them in on
        /// arrival. The mascot cheers until the last has arrived.
        /// </summary>
        IEnumerator TakeEffectCoroutine(IList<PCScheduleItemData> list, List<int> settle)
        {
            kiki.StartExcited();
            foreach (int i in settle)
            {
                bool arrived = false;
                progresses[i].PlayTakeEffectAnimation();
                var particles = Instantiate(particlesPrefab, progresses[i].transform.position, Quaternion.identity, transform);
                particles.Goto(1f, coinBox.transform, () =>
                {
                    PCScheduleNative.AddCoin(PCScheduleUtil.COIN_PER_APP);
                    PCScheduleNative.UpdateTakeEffect(list[i].appKey);
                    coinBox.UpdateValue();
                    arrived = true;
                });
                while (!arrived)
                    yield return null;
            }
            kiki.StopExcited();
        }
    }
}
