namespace KaoKaoNi
{
    /// <summary>
    /// 游戏数据: the prop QiQi has won and is being shown.
    /// </summary>
    public class GameData
    {
        static GameData _instance;

        public static GameData Instance
        {
            get
            {
                if (_instance == null) _instance = new GameData();
                return _instance;
            }
        }

        public string _propName = string.Empty;

        /// <summary>
        /// 是否正在展示道具
        /// </summary>
        public bool GetPropShow()
        {
            return !string.IsNullOrEmpty(_propName);
        }
    }
}
