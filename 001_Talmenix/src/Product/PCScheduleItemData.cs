namespace Talmenix.Product
{
    /// <summary>
    /// One app of the study plan, as the native side reports it: its key, installed or not, the seconds played, and "1"
    /// once its coins have been settled.
    /// </summary>
    public class PCScheduleItemData
    {
        public string appKey;
        public bool isInstall;
        public float time;
        public string isTakeEffect;

        /// <summary>
        /// True when the app has been played long enough but its coins are not settled yet.
        /// </summary>
        public bool NeedsTakeEffect()
        {
            return isInstall && time >= PCScheduleUtil.SETTLEMENT_TIME && isTakeEffect != PCScheduleUtil.TAKE_EFFECT;
        }
    }
}
