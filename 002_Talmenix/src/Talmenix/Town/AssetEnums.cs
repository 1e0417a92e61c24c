namespace Talmenix.Town
{
    public enum  UVAniStyle
    {
        None = 0,
        CircleAlphaOut,
        CircleAlphaIn,
    }

    public enum  NotificationType
    {
        KiKiDragEnd = 0,            //KiKi拖拽结束

        TapArchitecture = 1,        //点击各种建筑
    }

    /// <summary>
    /// The parameter has the type Notification, not NotificationType, even though it is named
    /// notificationType.
    /// </summary>
    public  delegate  void OnNotificationDelegate(Notification notificationType);

    public enum  QiqiState       //媒媒状态
    {
        /// <summary>
        /// Both stop values are 0, the default, so a field that has not been set starts out
        /// standing still.
        /// </summary>
        stop = 0,      //媒媒站在原地
        attack,    //媒媒追KiKi  

    }
    public  enum DMWState       //大魔王的状态
    {
        stop = 0,      //大魔王站在原地
        attack = 1     //大魔王追KiKi  

    }

    public enum PumpkinState
    {
        Idle,       //没有激活
        Appearace,  //南瓜出现
        Start,      //南瓜按灭后第一个节奏
        Play,       //正常节奏
        Active,     //南瓜吹灭后的待机状态
        ActiveEnd,
        Dance,      //结束跳舞状态
        DanceEnd,   //结束跳舞状态
        Wrong,      //错误的反馈
        WrongEnd,   //错误的反馈
        Rotating,   //旋转准备
        /// <summary>
        /// Null is last, not 0, so the default PumpkinState is Idle.
        /// </summary>
        Null,    
    }
}
