using Talmenix.Alvedex;

namespace WashClothes
{
    /// <summary>
    /// 洗衣服的奇奇: how long QiQi's walks take, in seconds; the camera follows her over the same times.
    /// </summary>
    public class QIQIControl : Singleton<QIQIControl>
    {
        public float _time2 = 1;
        public float _time3 = 1;
        public float _time4 = 1;
        public float _time5 = 1;
    }
}
