namespace Talmenix.Olympic
{
    /// <summary>
    /// 音频播放模式
    /// </summary>
    public enum AudioPlayMode
    {
        
        /// <summary>
        /// Every request plays, even if the same clip is already playing.
        /// </summary>
        Multiple,          // 即全部播放    

        InstanceIgnore,    // 过滤掉重复播放请求    

        InstanceRestart,   // 重播已播放中的音频  




    }
}
