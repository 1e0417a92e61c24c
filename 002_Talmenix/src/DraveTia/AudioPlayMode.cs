namespace DraveTia
{
    public enum AudioPlayMode
    {
        /// <summary>
        /// A clip that is playing is not started again.
        /// </summary>
        Normal,
        /// <summary>
        /// Every request plays, even if the same clip is already playing.
        /// </summary>
        Multiple,
    }
}
