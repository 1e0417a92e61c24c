namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// SixOneGame's singleton: Ins is the scene's instance, found the first time it is asked for.
    /// </summary>
    public class SOMonoSingleton<T> : Singleton<T> where T : UnityEngine.MonoBehaviour
    {
        public static T Ins
        {
            get { return Instance; }
        }
    }
}
