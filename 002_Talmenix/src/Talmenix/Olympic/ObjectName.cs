/*
 * Holds exact GameObject names as constants in an internal struct, so code can search for or
 * compare against them. Some values carry the suffix that Unity appends to instantiated copies;
 * the others are plain scene object names. Two fields, qipao and paopaoliudong, hold the same
 * text, so the two cannot be told apart by value.
 */
namespace Talmenix.Olympic
{
    /// <summary>
    /// 物体名字常量
    /// </summary>
    struct ObjectName
    {
        /// <summary>
        /// Unity names each Instantiate copy after its source with (Clone) appended, so these
        /// values match spawned copies only. The prefab itself, a renamed object, or a copy of a
        /// copy, named ...(Clone)(Clone), will not match.
        /// </summary>
        public const string putao = "dj_putao(Clone)";
        public const string ninmeng = "dj_ningmeng(Clone)";
        public const string xilanhua = "dj_xilanhua(Clone)";
        public const string nangua = "dj_nangua(Clone)";

        public const string nailao = "dj_nailao(Clone)";

        /// <summary>布丁</summary>
        public const string buding = "ydh_dj_buding04(Clone)";
        /// <summary>炸弹</summary>
        public const string zhadan = "ydh_dj_zhadan(Clone)";

        /// <summary>
        /// wuyun and ziseyun differ only by the digit after yun, so the two cloud prefabs must keep
        /// distinct names.
        /// </summary>
        public const string wuyun = "ydh_dj_yun1(Clone)";

        public const string yugang = "ydh_dj_paopao1(Clone)";

        public const string ziseyun = "ydh_dj_yun2(Clone)";

        /// <summary>闹钟</summary>
        public const string shizhong = "ydh_dj_naozhong(Clone)";


        /// <summary>蹦床模型</summary>
        public const string bengchuang = "蹦床模型";

        /// <summary>左钱币模型</summary>
		public const string Lqiangbi = "lqianbi";

		/// <summary>右钱币模型</summary>
		public const string Rqiangbi = "rqianbi";

        /// <summary>阴影</summary>
        public const string yinying = "阴影";
        /// <summary>奇奇</summary>
        public const string qiqi = "奇奇";
        /// <summary>蹦床</summary>
        public const string bengC = "蹦床";
        /// <summary>鱼缸</summary>
        public const string yuGang = "鱼缸";
        /// <summary>激励主角</summary>
        public const string qiqi_jili = "激励主角";
        /// <summary>手指</summary>
        public const string shouzhi = "手指";
        /// <summary>摄像机</summary>
        public const string camera = "摄像机";
        /// <summary>气泡</summary>
        public const string qipao = "气泡";
        /// <summary>漩涡</summary>
        public const string xuanwo = "漩涡";

        /// <summary>飞向UI</summary>
        public const string paopaoUI = "飞向UI";
        /// <summary>粉红色UI</summary>
        public const string uiMask = "粉红色UI";
        /// <summary>滑动条</summary>
        public const string slider = "滑动条";

        /// <summary>UI流动气泡</summary>
        public const string paopaoliudong = "气泡";
        /// <summary>闪动</summary>
        public const string shandong = "闪动";
        /// <summary>变大</summary>
        public const string bianda = "变大";
        /// <summary>变小</summary>
        public const string bianxiao = "变小";

        /// <summary>拖尾</summary>
        public const string tuowei = "拖尾";

        /// <summary>Canvas</summary>
        public const string canvas = "Canvas";

        /// <summary>宠物</summary>
        public const string pet = "宠物";
    }

}
